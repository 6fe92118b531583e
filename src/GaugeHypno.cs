/*
 * An empty component: Start and Update do nothing, and it holds no state.
 */
#region

using UnityEngine;

#endregion

public class GaugeHypno : MonoBehaviour {
    private void Start() { }

    private void Update() { }
}
