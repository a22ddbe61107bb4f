/*
 * Plays the click clip once through this object's AudioSource on request.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip buttonClickClip;

    public void ButtonSoundClip()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonClickClip);
    }
}
