/*
 * Every frame, spreads the children's local z linearly with their local y, from fStartZ at the
 * lowest child to fEndZ at the highest. A single child is put at fStartZ, and x and y are never
 * changed.
 */
using UnityEngine;

public class Depth2DOnChild : MonoBehaviour
{

    public float fStartZ;
    public float fEndZ = 0.1f;


    void Update()
    {

        if (this.transform.childCount > 1)
        {
            float fMaxHeight = this.transform.GetChild(0).localPosition.y;
            float fMinHeight = this.transform.GetChild(0).localPosition.y;

            // Get the range in all y between min and max
            for (int i = 1; i < this.transform.childCount; i++)
            {
                Transform oTransformChild = this.transform.GetChild(i);

                if (oTransformChild.localPosition.y > fMaxHeight)
                {
                    fMaxHeight = oTransformChild.localPosition.y;
                }

                if (oTransformChild.localPosition.y < fMinHeight)
                {
                    fMinHeight = oTransformChild.localPosition.y;
                }

            }

            float fRatioHeight = 0;

            // When every child shares one y, the ratio stays 0 and all children go to fStartZ,
            // avoiding a division by zero.
            if (fMaxHeight != fMinHeight)
            {
                fRatioHeight = (fEndZ - fStartZ) / (fMaxHeight - fMinHeight);
            }

            // Update Node's localPosz
            for (int i = 0; i < this.transform.childCount; i++)
            {
                Transform oTransformChild = this.transform.GetChild(i);
                // Example: children at y 0 and 10 with fStartZ 0 and fEndZ 0.1 give a ratio of
                // 0.01, so a child at y 5 gets z 0.05.
                oTransformChild.localPosition = new Vector3(oTransformChild.localPosition.x, oTransformChild.localPosition.y, fStartZ + (oTransformChild.localPosition.y - fMinHeight) * fRatioHeight);
            }
        }
        else if (this.transform.childCount > 0)
        {
            Transform oTransformChild = this.transform.GetChild(0);
            oTransformChild.localPosition = new Vector3(oTransformChild.localPosition.x, oTransformChild.localPosition.y, fStartZ);
        }
    }
}
