using UnityEngine;
using CoverShooter;

/// <summary>
/// A citizen's AI control. While stay is set, the character keeps its place.
/// </summary>
public class AICharacterControl : MonoBehaviour
{
    public bool stay;

    /// <summary>
    /// Brings a dead character back to its full health.
    /// </summary>
    public void OnResurect()
    {
        CharacterHealth health = GetComponent<CharacterHealth>();
        health.Health = health.MaxHealth;
    }
}
