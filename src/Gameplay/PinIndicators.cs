/*
 * Stores the indicators in a triangle of four rows, where row i holds i + 1 entries, and counts
 * how many are still shown.
 */
using System.Linq;
using UnityEngine;

public class PinIndicators : MonoBehaviour {

    private PinIndicator[][] indicators;

    private void Awake() {
        indicators = new PinIndicator[4][];
        for (int i = 0; i < 4; ++i) {
            indicators[i] = new PinIndicator[i + 1];
        }

        foreach (var indicator in GetComponentsInChildren<PinIndicator>()) {
            // Each child's Row and Column index straight into this array, so every slot is
            // expected to be filled.
            indicators[indicator.Row][indicator.Column] = indicator;
        }

        ResetIndicators();
    }

    public void ResetIndicators() {
        foreach (var indicatorRow in indicators)
            foreach (var indicator in indicatorRow)
                indicator.IsEnabled = true;

        foreach (var pin in FindObjectsOfType<Pin>()) {
            // Subscribes each pin in the scene so that its Hit hides its indicator. This is called
            // after a new rack has been spawned.
            pin.Hit += () => indicators[pin.Row][pin.Column].IsEnabled = false;
        }
    }

    public int PinsStanding {
        // The indicators still shown stand for the pins still standing.
        get { return indicators.SelectMany(x => x).Count(i => i.IsEnabled); }
    }
}
