// Stand-in for NGUI's widgets (outside code that no registry serves), written from their callers in src/.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public int width = 100, height = 100;
    public void SetDimensions(int w, int h) { width = w; height = h; }
    /// <summary>
    /// Does nothing here, while NGUI's version recomputes the widget's anchors.
    /// </summary>
    public void ResetAndUpdateAnchors() { }
}

public class UI2DSprite : UIWidget {
    public Sprite sprite2D;
}

public class UILabel : UIWidget {
    public string text = "";
}

public class UIPanel : MonoBehaviour { }

public class UIRoot : MonoBehaviour { }

public class UIButton : MonoBehaviour {
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public Sprite normalSprite2D;

    /// <summary>
    /// Only the behaviour's enabled flag here; NGUI's isEnabled also needs an enabled collider.
    /// </summary>
    public bool isEnabled { get { return enabled; } set { enabled = value; } }

    protected virtual void OnClick() {
        if (isEnabled)
            EventDelegate.Execute(onClick);
    }
}

[System.Serializable]
public class EventDelegate {
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;

    public static void Add(List<EventDelegate> list, Callback callback) {
        list.Add(new EventDelegate { target = callback.Target as MonoBehaviour, methodName = callback.Method.Name });
    }

    public static void Execute(List<EventDelegate> list) {
        foreach (var d in list.ToList())
            Host.Send(d.target, d.methodName, null);
    }
}

public static class NGUITools {
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }

    public static GameObject AddChild(GameObject parent, GameObject prefab) {
        var go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        // Unlike NGUI, the copy's rotation and scale are not reset.
        go.transform.localPosition = Vector3.zero;
        go.layer = parent.layer;
        return go;
    }

    public static void PlaySound(AudioClip clip) {
        var cam = Camera.main;
        if (clip != null && cam != null)
            (cam.audio ?? cam.gameObject.AddComponent<AudioSource>()).PlayOneShot(clip);
    }
}
