/*
 * Raises Injected when the injector calls OnInject, so that components such as CameraResize can
 * react.
 */
using System;
using UnityEngine;
using UnJect;

[RequireComponent(typeof(Injector))]
public class InjectorEvent : MonoBehaviour {

    public event Action Injected;

    private void OnInject() {
        if (Injected != null)
            Injected();
    }
}
