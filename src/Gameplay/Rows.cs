/*
 * Marks a row of pins and holds its number and injected pins. FlyingLayer gives the name of the
 * layer that hit pins move to, for example "Row 2 Flying".
 */
using UnityEngine;
using UnJect;

[RequireComponent(typeof(Injector))]
public class PinsRow : MonoBehaviour {

    public int Row;

    [HideInInspector]
    [InjectByType(true, true)]
    public Pin[] Pins;

    public int Layer {
        get { return gameObject.layer; }
    }

    public int FlyingLayer {
        get { return LayerMask.NameToLayer("Row " + Row + " Flying"); }
    }
}
