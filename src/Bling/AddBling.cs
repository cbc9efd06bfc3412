/*
 * Creates one instance of the bling prefab from the SkinLoader on the same object when it starts.
 */
using UnityEngine;

[RequireComponent(typeof(SkinLoader))]
public class AddBling : MonoBehaviour {

    // Use this for initialization
    void Start() {
        GameObject prefab = GetComponent<SkinLoader>().BlingPrefab;
        Instantiate(prefab);
    }
}
