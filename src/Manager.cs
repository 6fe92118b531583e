/*
 * Base for manager components: Awake refreshes the shared Managers references, and destroying one
 * in play mode forces the next refresh.
 */
using UnityEngine;

public abstract class Manager : MonoBehaviour
{
    public virtual void Awake()
	{
        Managers.InitRef();
	}

    //----------
	
	public virtual void OnDestroy()
	{
        if (Application.isPlaying)
            Managers.m_bInitInRunning = false;
	}
}
