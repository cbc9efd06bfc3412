using UnityEngine;

public class CollisionLayerThreshold : Threshold {

    public string Layer;

    public override void PerformAction(BallLogic ball) {
        int layer = LayerMask.NameToLayer(Layer);
        ball.gameObject.layer = layer;
    }
}
