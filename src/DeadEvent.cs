/*
 * Base for components that react to death: each time the sibling Life reports a new value of zero
 * or less, OnDead runs.
 */
using UnityEngine;

public abstract class DeadEvent : MonoBehaviour
{
    /// <summary>
    /// Needs a Life on the same object. OnDead fires on every such change, not only the first.
    /// </summary>
    void Awake()
    {
        Life oLife = GetComponent<Life>();
        oLife.m_oLifeCallBack += LifeChanged;
    }

    private void LifeChanged(float foldLife, float fNewLife)
    {
        if (fNewLife <= 0)
        {
            OnDead();
        }
    }

    public abstract void OnDead();
}
