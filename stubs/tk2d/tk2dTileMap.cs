// Stand-in of 2D Toolkit's tile maps (tk2dTileMap, tk2dRuntime.TileMap.Layer, tk2dRuntime.TileMap.ColorChannel): tiles and colours kept by cell, drawn nowhere.
using UnityEngine;

namespace tk2dRuntime.TileMap
{
	// One layer of tiles: a sprite id a cell, -1 for an empty cell.
	[System.Serializable]
	public class Layer
	{
		public int width;
		public int height;
		private int[] m_iTiles;

		public Layer(int width, int height)
		{
			this.width = width;
			this.height = height;
			m_iTiles = new int[width * height];
			for (int i = 0; i < m_iTiles.Length; ++i)
			{
				m_iTiles[i] = -1;
			}
		}

		public void SetTile(int x, int y, int tile)
		{
			m_iTiles[Index(x, y)] = tile;
		}

		public void ClearTile(int x, int y)
		{
			m_iTiles[Index(x, y)] = -1;
		}

		private int Index(int x, int y)
		{
			if (x < 0 || x >= width || y < 0 || y >= height)
			{
				throw new System.ArgumentOutOfRangeException("x, y", "(" + x + ", " + y + ") is off the " + width + "x" + height + " layer");
			}
			return y * width + x;
		}

		internal Layer Copy()
		{
			Layer oCopy = (Layer)MemberwiseClone();
			oCopy.m_iTiles = (int[])m_iTiles.Clone();
			return oCopy;
		}
	}

	// The tint of the map: a colour a corner of the cells, so (width + 1) x (height + 1), white at first.
	[System.Serializable]
	public class ColorChannel
	{
		public int width;
		public int height;
		private Color[] m_oColors;

		public ColorChannel(int width, int height)
		{
			this.width = width;
			this.height = height;
			m_oColors = new Color[(width + 1) * (height + 1)];
			for (int i = 0; i < m_oColors.Length; ++i)
			{
				m_oColors[i] = Color.white;
			}
		}

		public void SetColor(int x, int y, Color color)
		{
			m_oColors[Index(x, y)] = color;
		}

		private int Index(int x, int y)
		{
			if (x < 0 || x > width || y < 0 || y > height)
			{
				throw new System.ArgumentOutOfRangeException("x, y", "(" + x + ", " + y + ") is off the colour channel of a " + width + "x" + height + " map");
			}
			return y * (width + 1) + x;
		}

		internal ColorChannel Copy()
		{
			ColorChannel oCopy = (ColorChannel)MemberwiseClone();
			oCopy.m_oColors = (Color[])m_oColors.Clone();
			return oCopy;
		}
	}
}

public class tk2dTileMap : MonoBehaviour
{
	public int width = 128;
	public int height = 128;

	private tk2dRuntime.TileMap.Layer[] m_oLayers;
	private tk2dRuntime.TileMap.ColorChannel m_oColorChannel;
	private GameObject m_oRenderData;

	// One layer of width x height until the layers are set.
	public tk2dRuntime.TileMap.Layer[] Layers
	{
		get
		{
			if (m_oLayers == null)
			{
				m_oLayers = new tk2dRuntime.TileMap.Layer[] { new tk2dRuntime.TileMap.Layer(width, height) };
			}
			return m_oLayers;
		}
		set { m_oLayers = value; }
	}

	public tk2dRuntime.TileMap.ColorChannel ColorChannel
	{
		get
		{
			if (m_oColorChannel == null)
			{
				m_oColorChannel = new tk2dRuntime.TileMap.ColorChannel(width, height);
			}
			return m_oColorChannel;
		}
	}

	// The child object that holds what a build shows.
	public GameObject renderData
	{
		get
		{
			if (m_oRenderData == null)
			{
				m_oRenderData = new GameObject(name + " render Data");
				m_oRenderData.transform.SetParent(transform, false);
			}
			return m_oRenderData;
		}
	}

	public void ClearTile(int x, int y, int layer)
	{
		Layers[layer].ClearTile(x, y);
	}

	// A copy made by Instantiate has its own tiles and colours.
	internal override void ResetForCopy()
	{
		base.ResetForCopy();
		if (m_oLayers != null)
		{
			tk2dRuntime.TileMap.Layer[] oLayers = new tk2dRuntime.TileMap.Layer[m_oLayers.Length];
			for (int i = 0; i < oLayers.Length; ++i)
			{
				oLayers[i] = m_oLayers[i] != null ? m_oLayers[i].Copy() : null;
			}
			m_oLayers = oLayers;
		}
		if (m_oColorChannel != null)
		{
			m_oColorChannel = m_oColorChannel.Copy();
		}
	}

	// Nothing is drawn: the tiles and colours above are what the build shows.
	public void Build()
	{
	}
}
