/*
 * Sends a message to every GameObject found, without requiring a receiver.
 */
using UnityEngine;

namespace Util {

    public static class Unity {

        public static void BroadcastAll(string message) {
            foreach (var go in Object.FindObjectsOfType<GameObject>())
                go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
    }
}
