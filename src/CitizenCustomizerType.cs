using UnityEngine;

/// <summary>
/// A citizen's looks; the jobs turn it on for their passenger or suspect.
/// </summary>
public class CitizenCustomizerType : MonoBehaviour
{
}
