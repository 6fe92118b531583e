// Stand-in of 2D Toolkit's sprite collections (tk2dSpriteCollectionData, tk2dSpriteDefinition, tk2dSpriteCollection): sprite definitions by id, blank art.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteDefinition
{
	// The size of the blank texture that stands in for a sprite's source picture.
	public const int I_BLANK_TEXTURE_SIZE = 32;

	// Centre and size, in local units, of the trimmed sprite and of the whole source picture.
	public Vector3[] boundsData = new Vector3[] { Vector3.zero, new Vector3(1f, 1f, 0f) };
	public Vector3[] untrimmedBoundsData = new Vector3[] { Vector3.zero, new Vector3(1f, 1f, 0f) };

	public Material material;
	public int materialId;

	private Texture2D m_oSourceTexture2D;

	// The game's addition: the sprite's source picture, a blank texture until one is set.
	public Texture2D sourceTexture2D
	{
		get
		{
			if (m_oSourceTexture2D == null)
			{
				m_oSourceTexture2D = new Texture2D(I_BLANK_TEXTURE_SIZE, I_BLANK_TEXTURE_SIZE);
			}
			return m_oSourceTexture2D;
		}
		set { m_oSourceTexture2D = value; }
	}

	public Bounds GetBounds()
	{
		return new Bounds(boundsData[0], boundsData[1]);
	}

	public Bounds GetUntrimmedBounds()
	{
		return new Bounds(untrimmedBoundsData[0], untrimmedBoundsData[1]);
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
	public Material[] materials = new Material[0];

	public bool IsValidSpriteId(int id)
	{
		return id >= 0 && id < spriteDefinitions.Length && spriteDefinitions[id] != null;
	}

	// The material a definition is drawn with.
	internal Material GetMaterial(tk2dSpriteDefinition oDefinition)
	{
		if (oDefinition.material != null)
		{
			return oDefinition.material;
		}
		if (materials != null && oDefinition.materialId >= 0 && oDefinition.materialId < materials.Length)
		{
			return materials[oDefinition.materialId];
		}
		return null;
	}
}

// The editor-side description of a collection; the game only holds a reference to it.
public class tk2dSpriteCollection : MonoBehaviour
{
}
