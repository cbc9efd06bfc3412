/*
 * Turns press and drag callbacks into three events: a press becomes MousePressed, a release
 * becomes MouseReleased, and a drag becomes MouseDragged with its delta discarded. Each event is
 * raised only when it has subscribers.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ColliderMouseInput : MonoBehaviour {
	public event Action MousePressed;
	public event Action MouseDragged;
	public event Action MouseReleased;

	public void OnPress(bool down) {
		if(down) {
			OnMousePressed();
		} else {
			OnMouseReleased();
		}
	}

	public void OnDrag(Vector2 delta) {
		OnMouseDragged();
	}

	void OnMousePressed() {
		if(MousePressed != null) {
			MousePressed();
		}
	}

	void OnMouseDragged() {
		if(MouseDragged != null) {
			MouseDragged();
		}
	}

	void OnMouseReleased() {
		if(MouseReleased != null) {
			MouseReleased();
		}
	}
}
