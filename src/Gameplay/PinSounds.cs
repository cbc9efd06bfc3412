/*
 * Plays a clip picked from Clips, but only if no clip is playing, so hits that overlap sound once.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PinSounds : MonoBehaviour {

    public AudioClip[] Clips;

    public void Play() {
        if (!audio.isPlaying) {
            audio.clip = Clips.Random();
            audio.Play();
        }
    }
}
