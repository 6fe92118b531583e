// Stand-in of the engine's UnityEngine.UI.Image: the sprite shown and how much of it is filled, kept, drawn nowhere.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		private Sprite m_oSprite;
		private float m_fFillAmount = 1f;
		private bool m_bPreserveAspect;

		public Sprite sprite
		{
			get { return m_oSprite; }
			set { m_oSprite = value; }
		}

		// Clamped to [0, 1] like the engine's.
		public float fillAmount
		{
			get { return m_fFillAmount; }
			set { m_fFillAmount = Mathf.Clamp01(value); }
		}

		public bool preserveAspect
		{
			get { return m_bPreserveAspect; }
			set { m_bPreserveAspect = value; }
		}
	}
}
