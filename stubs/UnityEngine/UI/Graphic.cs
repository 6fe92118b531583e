// Stand-in of the engine's UnityEngine.UI.Graphic and MaskableGraphic: a UI element's colour and material, kept, drawn nowhere.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		private static Material s_oDefaultGraphicMaterial;

		private Color m_oColor = Color.white;
		private Material m_oMaterial;

		public virtual Color color
		{
			get { return m_oColor; }
			set { m_oColor = value; }
		}

		// The shared material of UI elements that set none of their own.
		public static Material defaultGraphicMaterial
		{
			get
			{
				if (s_oDefaultGraphicMaterial == null)
				{
					s_oDefaultGraphicMaterial = new Material(Shader.Find("UI/Default"));
					s_oDefaultGraphicMaterial.name = "Default UI Material";
				}
				return s_oDefaultGraphicMaterial;
			}
		}

		public virtual Material defaultMaterial
		{
			get { return defaultGraphicMaterial; }
		}

		// Reads the default material until one is set; setting null goes back to the default.
		public virtual Material material
		{
			get { return m_oMaterial != null ? m_oMaterial : defaultMaterial; }
			set { m_oMaterial = value; }
		}

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}
}
