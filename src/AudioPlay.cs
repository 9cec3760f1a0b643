/*
 * Plays one clip from Clips, chosen by index, through the attached AudioSource.
 */
using UnityEngine;

public class AudioPlay : MonoBehaviour {

    public AudioClip[] Clips;

    public void Playsound(int i)
    {
        GetComponent<AudioSource>().PlayOneShot(Clips[i]);
    }

}
