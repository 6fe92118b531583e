/*
 * Animates a conveyor of sprites. Enabling the component starts a coroutine that moves each sprite
 * from m_vStartPos toward m_vEndPos, wraps it back to the start, and fades it out near both ends.
 * The sprites start evenly spaced along the path, and at the 0.5 speed each one crosses it in two
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class AnimPlateMove : MonoBehaviour
{
    public tk2dSprite[] m_oSprite;

    public Vector3 m_vStartPos;
    public Vector3 m_vEndPos;

    private float m_fSpeed = 0.5f;

    private Color m_oColorTransparent = new Color(1f, 1f, 1f, 0f);

    private void OnEnable()
    {
        StartCoroutine(AnimBelt());
    }

    private IEnumerator AnimBelt()
    {
        float[] vValue = new float[m_oSprite.Length];
        for (int i = 0; i < vValue.Length; ++i)
        {
            // Staggered start fractions: with 4 sprites they are 0, 0.25, 0.5 and 0.75.
            vValue[i] = (float)i / vValue.Length;
        }

        while (true)
        {
            for (int i = 0; i < vValue.Length; ++i)
            {
                vValue[i] += m_fSpeed * Time.deltaTime;
                if (vValue[i] > 1f)
                {
                    vValue[i] -= 1f;
                }
            }

            for (int i = 0; i < vValue.Length; ++i)
            {
                m_oSprite[i].transform.localPosition = Vector3.Lerp(m_vStartPos, m_vEndPos, vValue[i]);
            }

            for (int i = 0; i < vValue.Length; ++i)
            {
                // This is the distance from the middle of the path, then cubed. At 0.5 it is 0
                // (opaque white), at 0.25 it is 0.5³ = 0.125, and at 0 or 1 it is 1 (transparent).
                float fColorTime = Mathf.Abs(vValue[i] * 2f - 1f);
                fColorTime *= fColorTime * fColorTime;

                m_oSprite[i].color = Color.Lerp(Color.white, m_oColorTransparent, fColorTime);
            }

            yield return null;
        }
    }
}
