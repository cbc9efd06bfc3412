/*
 * Plays the current level's theme; when another scene loads, it clears BGM.instance and destroys
 * itself.
 */
using UnityEngine;

public class LevelBGM : BGM {
	int sceneId;
	protected override void Awake ()
	{
		audio.clip = GetClip();
		sceneId = Application.loadedLevel;
		base.Awake();
	}
	public void OnLevelWasLoaded(int level) {
		if(level != sceneId) {
			BGM.instance = null;
			Object.Destroy(gameObject);
		}
	}

	AudioClip GetClip ()
	{
		return SkinLoader.Level.BGM();
	}
}
