/*
 * Sets a wall preview sprite, its scale and its Z rotation for one wall piece type, picking a
 * valid or an invalid sprite set. All four arrays are indexed by the enum value, so each needs at
 * least NB_TYPE (7) entries.
 */
using AdvancedInspector;
using UnityEngine;

public class WallPreview : MonoBehaviour
{
	public tk2dSprite m_oSprite;

	public enum WallPreviewType
	{
		HORIZONTAL,
		LEFT_BORDER,
		RIGHT_BORDER,
		VERTICAL,
		TOP_BORDER,
		BOTTOM_BORDER,
		SINGLE,
		NB_TYPE
	}

	public int[] SpriteIDWallPreview;
	public int[] SpriteIDWallPreviewCant;
	public Vector2[] SpriteIDWallPreviewScale;
	public float[] SpriteIDWallPreviewRotateZ;

	public int iIndexTest;
	public bool icanTest = true;

	[Inspect]
	void Test()
	{
		SetVallPreviewType((WallPreviewType)iIndexTest, icanTest);
		// Steps through types 0 to 6 and then wraps back to 0.
		iIndexTest = (iIndexTest + 1) % (int)WallPreviewType.NB_TYPE;
	}

	public void SetVallPreviewType(WallPreviewType eWallPreviewType, bool bCan)
	{
		if (bCan)
		{
			m_oSprite.SetSprite(SpriteIDWallPreview[(int)eWallPreviewType]);
		}
		else
		{
			m_oSprite.SetSprite(SpriteIDWallPreviewCant[(int)eWallPreviewType]);
		}

		// Scale and rotation depend only on the type, not on bCan.
		m_oSprite.scale = SpriteIDWallPreviewScale[(int)eWallPreviewType];
		m_oSprite.transform.localRotation = Quaternion.Euler(0, 0, SpriteIDWallPreviewRotateZ[(int)eWallPreviewType]);
	}
}
