// Stand-in of 2D Toolkit's sprites (tk2dBaseSprite, tk2dSprite, tk2dClippedSprite): which sprite of which collection is shown, its scale, colour and flips; drawn nowhere.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public abstract class tk2dBaseSprite : MonoBehaviour
{
	// The game's addition: told when the sprite changes and its renderer gets the new sprite's material.
	public delegate void SpriteUpdateMaterielCallBack(tk2dBaseSprite oSprite, Material oMaterial);
	public SpriteUpdateMaterielCallBack m_SpriteUpdateMaterielCallback;

	[SerializeField] private tk2dSpriteCollectionData collection;
	[SerializeField] private int _spriteId;
	[SerializeField] private Color _color = Color.white;
	[SerializeField] private Vector3 _scale = Vector3.one;

	// What a sprite without a collection shows: blank art.
	private tk2dSpriteDefinition m_oBlankDefinition;

	// The mesh the last build wrote.
	private Mesh m_oMesh;

	public tk2dSpriteCollectionData Collection
	{
		get { return collection; }
		set { SetSprite(value, _spriteId); }
	}

	public int spriteId
	{
		get { return _spriteId; }
		set { SetSprite(collection, value); }
	}

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public Vector3 scale
	{
		get { return _scale; }
		set { _scale = value; }
	}

	// A flip is a negative scale on that axis.
	public bool FlipX
	{
		get { return _scale.x < 0f; }
		set { _scale.x = value ? -Mathf.Abs(_scale.x) : Mathf.Abs(_scale.x); }
	}

	public void SetSprite(int newSpriteId)
	{
		SetSprite(collection, newSpriteId);
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		if (newCollection == collection && newSpriteId == _spriteId)
		{
			return;
		}
		collection = newCollection;
		_spriteId = newSpriteId;
		UpdateMaterial();
	}

	// The definition of the sprite shown: blank art when the collection lacks it.
	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		if (collection != null && collection.IsValidSpriteId(_spriteId))
		{
			return collection.spriteDefinitions[_spriteId];
		}
		if (m_oBlankDefinition == null)
		{
			m_oBlankDefinition = new tk2dSpriteDefinition();
		}
		return m_oBlankDefinition;
	}

	// The local bounds of the sprite, scaled.
	public Bounds GetBounds()
	{
		return ScaleBounds(GetCurrentSpriteDef().GetBounds());
	}

	// Nothing is drawn: the values above are what a build would show. The build writes the sprite's
	// quad (bottom left, bottom right, top left, top right of its bounds) into the mesh of the
	// object's MeshFilter, making a new mesh when the one built before is gone; scripts bend it.
	public void ForceBuild()
	{
		MeshFilter oMeshFilter = GetComponent<MeshFilter>();
		if (oMeshFilter == null)
		{
			return;
		}
		if (m_oMesh == null)
		{
			m_oMesh = new Mesh();
			oMeshFilter.mesh = m_oMesh;
		}
		Bounds oBounds = GetBounds();
		m_oMesh.vertices = new Vector3[] { new Vector3(oBounds.min.x, oBounds.min.y, 0f), new Vector3(oBounds.max.x, oBounds.min.y, 0f),
			new Vector3(oBounds.min.x, oBounds.max.y, 0f), new Vector3(oBounds.max.x, oBounds.max.y, 0f) };
		m_oMesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
	}

	// A copy made by Instantiate keeps the sprite but not the handlers added from code.
	internal override void ResetForCopy()
	{
		base.ResetForCopy();
		m_SpriteUpdateMaterielCallback = null;
		m_oBlankDefinition = null;
		m_oMesh = null;
	}

	private Bounds ScaleBounds(Bounds oBounds)
	{
		Vector3 vCenter = Vector3.Scale(oBounds.center, _scale);
		Vector3 vSize = Vector3.Scale(oBounds.size, new Vector3(Mathf.Abs(_scale.x), Mathf.Abs(_scale.y), Mathf.Abs(_scale.z)));
		return new Bounds(vCenter, vSize);
	}

	// The renderer takes the new sprite's material (when its collection gives one), then the
	// game's callback is told.
	private void UpdateMaterial()
	{
		Renderer oRenderer = GetComponent<Renderer>();
		Material oMaterial = collection != null ? collection.GetMaterial(GetCurrentSpriteDef()) : null;
		if (oRenderer != null)
		{
			if (oMaterial != null)
			{
				oRenderer.sharedMaterial = oMaterial;
			}
			else
			{
				oMaterial = oRenderer.sharedMaterial;
			}
		}
		if (m_SpriteUpdateMaterielCallback != null)
		{
			m_SpriteUpdateMaterielCallback(this, oMaterial);
		}
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	[SerializeField] private Rect _clipRect = new Rect(0f, 0f, 1f, 1f);

	// The part of the sprite shown, in fractions of its size: (0, 0, 1, 1) is all of it.
	public Rect ClipRect
	{
		get { return _clipRect; }
		set { _clipRect = value; }
	}
}
