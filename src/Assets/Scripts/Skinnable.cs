/*
 * On injection, sets its SpriteRenderer's sprite to the shared SkinLoader's sprite for Key; an
 * unknown key throws.
 */
using UnityEngine;
using UnJect;

[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(Injector))]
public class Skinnable : MonoBehaviour {
	public string Key;
	[InjectSharedByType]
	SkinLoader skin;

	void OnInject() {
		(renderer as SpriteRenderer).sprite = skin[Key];
	}
}
