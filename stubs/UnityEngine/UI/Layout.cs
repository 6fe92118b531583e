// Stand-in of the engine's UnityEngine.UI layout parts (ScrollRect, ContentSizeFitter, AspectRatioFitter, LayoutRebuilder, Outline): settings kept, no layout pass.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour
	{
		private float m_fVerticalNormalizedPosition = 1f;

		// 1 is the top of the content, 0 the bottom.
		public float verticalNormalizedPosition
		{
			get { return m_fVerticalNormalizedPosition; }
			set { m_fVerticalNormalizedPosition = Mathf.Clamp01(value); }
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public class ContentSizeFitter : UIBehaviour
	{
	}

	[RequireComponent(typeof(RectTransform))]
	public class AspectRatioFitter : UIBehaviour
	{
		public enum AspectMode
		{
			None,
			WidthControlsHeight,
			HeightControlsWidth,
			FitInParent,
			EnvelopeParent,
		}

		private AspectMode m_eAspectMode = AspectMode.None;
		private float m_fAspectRatio = 1f;

		public AspectMode aspectMode
		{
			get { return m_eAspectMode; }
			set { m_eAspectMode = value; }
		}

		// Width divided by height.
		public float aspectRatio
		{
			get { return m_fAspectRatio; }
			set { m_fAspectRatio = value; }
		}
	}

	public static class LayoutRebuilder
	{
		// There is no layout pass here: sizes stay as they were set.
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
		}
	}

	public class Outline : UIBehaviour
	{
		private Color m_oEffectColor = new Color(0f, 0f, 0f, 0.5f);

		public Color effectColor
		{
			get { return m_oEffectColor; }
			set { m_oEffectColor = value; }
		}
	}
}
