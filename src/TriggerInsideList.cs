/*
 * Collects the colliders reported inside this trigger; the list is cleared in every LateUpdate.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriggerInsideList : MonoBehaviour
{
    public List<Collider> m_oColliderList = new List<Collider>();

    private void OnEnable()
    {
        const bool bExpectedTrigger = true;

        Error.Assert(GetComponent<Collider>().isTrigger == bExpectedTrigger);
    }

    void OnTriggerStay(Collider oCollider)
    {
        // The same collider can be added more than once if several physics steps run in one frame.
        m_oColliderList.Add(oCollider);
    }

    void LateUpdate()
    {
        m_oColliderList.Clear();
    }
}
