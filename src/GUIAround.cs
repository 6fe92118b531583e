/*
 * Places a GUI marker around a game object by working out a local bounding box for it and handing
 * that box to a subclass. DisplayOnObject picks the box from the first source that applies: an
 * active object's collider, then a Character, then a child tk2dSprite, then an ObjectOnMapBuild
 * grid footprint, and finally a fixed default square. Display then reparents this GUI under the
 * chosen transform, resets its local pose and calls the abstract DisplayAround with the box.
 */
using UnityEngine;

public abstract class GUIAround : MonoBehaviour
{
    private const float F_DEFAULT_GUI_AROUND_BOUND_SIZE = 20;

    public virtual void DisplayOnObject(GameObject oGameobject)
    {
        // An object that has a collider but is inactive in the hierarchy skips the collider path
        // and falls through to the other sources.
        if (oGameobject.GetComponent<Collider>() != null && oGameobject.activeInHierarchy)
        {
            Bounds oLocalBound = new Bounds();
            if (oGameobject.GetComponent<Collider>().enabled)
            {
                oLocalBound = oGameobject.GetComponent<Collider>().bounds;
            }
            else
            {
                // A disabled collider is briefly enabled so that its bounds can be read, then
                // disabled again, which leaves its enabled state as it was.
                oGameobject.GetComponent<Collider>().enabled = true;
                oLocalBound = oGameobject.GetComponent<Collider>().bounds;
                oGameobject.GetComponent<Collider>().enabled = false;
            }
            // Collider bounds are in world space, so subtracting the object's position turns the
            // centre into an offset from the transform that Display parents to.
            oLocalBound.center -= oGameobject.transform.position;
            Display(oGameobject.transform, oLocalBound);
        }
        else
        {
            Character oChara = oGameobject.GetComponent<Character>();
            if (oChara != null)
            {
                // A character gets a fixed 7-unit cube centred on its display transform, not
                // bounds measured from the character.
                float bound = 7;
                Bounds oLocalbound = new Bounds(new Vector3(0,0,0), new Vector3(bound, bound, bound));
                Display(oChara.m_oCharacterDisplay.transform, oLocalbound);
            }
            else
            {
                tk2dSprite oSprite = oGameobject.GetComponentInChildren<tk2dSprite>();
                if (oSprite != null)
                {
                    Bounds oSpriteBound = oSprite.GetBounds();
                    Display(oSprite.transform, oSpriteBound);
                }
                else
                {
                    ObjectOnMapBuild oChair = oGameobject.GetComponent<ObjectOnMapBuild>();
                    if (oChair != null)
                    {
                        // For a 2x3 footprint with 10x10 cells, vSize is (20, 30) and the centre
                        // is (10, -15), so the box runs right and down from the object's pivot.
                        Vector3 vSize = new Vector3(oChair.m_iGridWidth * GridMap.m_sGridMap.m_fCellWidth, oChair.m_iGridHeight * GridMap.m_sGridMap.m_fCellHeight);
                        Bounds oLocalbound = new Bounds(new Vector3(vSize.x * 0.5f, -vSize.y * 0.5f), vSize);
                        Display(oChair.transform, oLocalbound);
                    }
                    else
                    {
                        // The default box has the same right-and-down layout: 20 units wide,
                        // centred at (10, -10).
                        Bounds oLocalbound = new Bounds(new Vector3(10, -10), new Vector3(F_DEFAULT_GUI_AROUND_BOUND_SIZE, F_DEFAULT_GUI_AROUND_BOUND_SIZE, F_DEFAULT_GUI_AROUND_BOUND_SIZE));
                        Display(oGameobject.transform, oLocalbound);
                    }

                }
            }
        }
    }

    public void Display(Transform oTransform, Bounds oBound)
    {
        // Local position and rotation are zeroed after reparenting, so the box passed to
        // DisplayAround is measured from the target's origin.
        transform.parent = oTransform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        DisplayAround(oBound);
    }

    public abstract void DisplayAround(Bounds oLocalBound);
}
