using UnityEngine;

/// <summary>
/// A citizen's wandering AI; the jobs turn it off while the citizen is their passenger or suspect.
/// </summary>
public class AiHuman : MonoBehaviour
{
}
