// Stand-in of TextMesh Pro (TMPro.TMP_Text, TextMeshProUGUI, TextContainer): UI text kept with its size, margins and outline, drawn nowhere.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		private string m_sText = string.Empty;
		private float m_fFontSize = 36f;
		private Vector4 m_vMargin;
		private float m_fOutlineWidth;

		public virtual string text
		{
			get { return m_sText; }
			set { m_sText = value ?? string.Empty; }
		}

		// Left, top, right, bottom.
		public virtual Vector4 margin
		{
			get { return m_vMargin; }
			set { m_vMargin = value; }
		}

		public float outlineWidth
		{
			get { return m_fOutlineWidth; }
			set { m_fOutlineWidth = value; }
		}

		// There are no glyphs: a line is one font size high, and an empty text has no height.
		public float renderedHeight
		{
			get
			{
				if (m_sText.Length == 0)
				{
					return 0f;
				}
				return (m_sText.Split('\n').Length) * m_fFontSize;
			}
		}

		// The text has no mesh here; the values above are always up to date.
		public void ForceMeshUpdate()
		{
		}
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextContainer : UnityEngine.EventSystems.UIBehaviour
	{
	}
}
