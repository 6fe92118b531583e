// Stand-in of 2D Toolkit's tk2dTextMesh: a text kept with its colour, scale and shown length; drawn nowhere.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
	// The game's addition: told each time the text changes.
	public delegate void TextChangedCallBack();
	public TextChangedCallBack m_oTextChangedCallBack;

	[SerializeField] private string _text = string.Empty;
	[SerializeField] private Color _color = Color.white;
	[SerializeField] private Vector3 _scale = Vector3.one;
	[SerializeField] private int _maxChars = 16;

	public string text
	{
		get { return _text; }
		set
		{
			string sText = value ?? string.Empty;
			if (sText == _text)
			{
				return;
			}
			_text = sText;
			if (m_oTextChangedCallBack != null)
			{
				m_oTextChangedCallBack();
			}
		}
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

	// How many characters of the text are shown.
	public int maxChars
	{
		get { return _maxChars; }
		set { _maxChars = value; }
	}

	// A copy made by Instantiate keeps the text but not the handlers added from code.
	internal override void ResetForCopy()
	{
		base.ResetForCopy();
		m_oTextChangedCallBack = null;
	}

	// Nothing is drawn: the values above are what a build would show.
	public void Commit()
	{
	}

	public void ForceBuild()
	{
		Commit();
	}
}
