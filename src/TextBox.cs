using UnityEngine;

//=======================================================================
/// TextBox :
/// This script contain the text to display inside the text box.
//=======================================================================

public class TextBox : MonoBehaviour {
	
	public tk2dTextMesh m_oTitle; // The title of the text.
	public tk2dTextMesh m_oDescription; // The description of the text (main part).

	public tk2dSprite m_oSprite; // A sprite associted with the text.
	public GameObject m_oSpriteCenter; // The center object of the sprite.

	public delegate void OnOkButton(); // The delegate on the ok function.
	public OnOkButton m_oOnOkCallback; // The function called from other script when using the Ok button.

	/// <summary>
	/// Text is cleared on every enable, so callers must set title and text after activating the
	/// box.
	/// </summary>
	void OnEnable ()
	{
		// Every time the text box appears, clear the previous text.
		m_oTitle.text = string.Empty;
		m_oTitle.Commit();
		
		m_oDescription.text = string.Empty;
		m_oDescription.Commit();
	}
	
	/// <summary>
	/// SetTitle.
	/// Setup the title with the string given in parameter.
	/// </summary>
	public void SetTitle(string sTitle)
	{
		m_oTitle.text = sTitle;
		m_oTitle.Commit();
	}
	
	/// <summary>
	/// SetText.
	/// Setup the text with the string given in parameter.
	/// </summary>
	public void SetText(string sText)
	{
		m_oDescription.text = sText;
		m_oDescription.Commit();
	}
	
	/// <summary>
	/// SetSprite.
	/// Setup the sprite attached to the text.
	/// </summary>
	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		m_oSprite.SetSprite(newCollection, newSpriteId);
		// Offsetting by the negated bounds centre keeps the sprite centred on its parent whatever
		// its pivot.
		m_oSprite.transform.localPosition = -m_oSprite.GetBounds().center;
	}

	/// <summary>
	/// The callback may be null, in which case Ok does nothing.
	/// </summary>
	private void OnOk()
    {
		if (m_oOnOkCallback != null)
        {
			m_oOnOkCallback();
        }
	}
}
