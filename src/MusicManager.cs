using UnityEngine;

/// <summary>
/// Marks the music object; complete.cs reaches its AudioSource through it.
/// </summary>
public class MusicManager : MonoBehaviour
{
}
