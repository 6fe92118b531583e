/*
 * Base for range indicators that redraw themselves for a new range value.
 */
using UnityEngine;

public abstract class Range : MonoBehaviour
{
    public abstract void UpdateRange(float fNewRange);
}
