/*
 * Keeps one music player across scene loads: a newcomer with the same clip destroys itself, and
 * one with a different clip replaces the old player.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BGM : MonoBehaviour {
	public static BGM instance;

	protected virtual void Awake () {
		if(instance != null && instance.audio.clip == audio.clip) {
			Destroy(gameObject);
			return;
		}
		if(instance != null) {
			Destroy(instance.gameObject);
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		audio.Play();
	}
}
