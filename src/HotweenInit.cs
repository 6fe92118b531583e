/*
 * Initializes the HOTween library once, for the first instance only, and turns on path gizmos.
 */
using UnityEngine;
using Holoville.HOTween;

public class HotweenInit : MonoBehaviour
{
    void Awake()
    {
        // keep alive across scene changes
        if (!DontDestroyOnLoadMono.IsFirstInstance(this)) return;
    
        HOTween.Init(true, false);
        HOTween.showPathGizmos = true;
    }
}
