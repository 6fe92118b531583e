/*
 * Forces a full garbage collection every frame while this component is enabled.
 */
using System;
using UnityEngine;

public class Garbage_Collection : MonoBehaviour
{
    private void Update()
    {
        GC.Collect();
    }
}
