/*
 * A UI marker for one pin position, which IsEnabled shows or hides. Row must be at least Column,
 * or Awake logs an error and pauses the editor.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class PinIndicator : MonoBehaviour {

    public int Row;
    public int Column;

    private bool _isEnabled = false;
    public bool IsEnabled {
        get { return _isEnabled; }

        set {
            _isEnabled = value;
            NGUITools.SetActive(gameObject, value);
        }
    }

    public void Awake() {
        if (Row < Column) {
            Debug.LogError("Illegal Row/Column combination", this);
            Debug.Break();
        }
    }
}
