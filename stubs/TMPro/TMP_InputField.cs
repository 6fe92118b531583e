// Stand-in of TextMesh Pro's TMPro.TMP_InputField: a text field whose text is kept.
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_InputField : Selectable
	{
		private string m_sText = string.Empty;

		public string text
		{
			get { return m_sText; }
			set { m_sText = value ?? string.Empty; }
		}
	}
}
