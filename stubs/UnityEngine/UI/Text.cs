// Stand-in of the engine's UnityEngine.UI.Text: the legacy UI text, kept, drawn nowhere.
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		private string m_sText = string.Empty;

		public virtual string text
		{
			get { return m_sText; }
			set { m_sText = value ?? string.Empty; }
		}
	}
}
