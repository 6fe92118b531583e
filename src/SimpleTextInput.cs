/*
 * Edits a tk2d text mesh from raw keyboard input while selected, drawn white while editing and
 * grey otherwise. Update reads Input.inputString each frame, handles backspace, Enter/Return and
 * typed characters, and calls the change callback after each edit. OnUnselect calls the validate
 * callback with the final text.
 */
using UnityEngine;

public class SimpleTextInput : MonoBehaviour
{
	bool m_bInputSelected;

	public tk2dTextMesh m_oTextInput;
	public delegate void NewTextIput(string sNewText);
	public NewTextIput m_oNewTextInputCallback;
	public NewTextIput m_oNewTextInputValidateCallback;

	public Object2DInputEvent m_oInputObject2DInput;
	public Object2DInputEvent m_oScreenObject2DInput;

	void Awake()
	{
		m_oTextInput.color = Color.grey;

		m_oScreenObject2DInput.CallbackTap += OnClickedScreenZone;
	}

	void OnDestroy()
	{
		m_oScreenObject2DInput.CallbackTap -= OnClickedScreenZone;
	}

	void OnSelect()
	{
		m_bInputSelected = true;
		m_oTextInput.color = Color.white;
		// Commit pushes the changed colour or text to the mesh; every change in this class is
		// followed by one.
		m_oTextInput.Commit();
	}

	void OnUnselect()
	{
		m_bInputSelected = false;

        if(m_oNewTextInputValidateCallback != null)
        {
            m_oNewTextInputValidateCallback(m_oTextInput.text);
        }

		m_oTextInput.color = Color.grey;
		m_oTextInput.Commit();
	}

	public void SetText(string sText)
	{
		// SetText calls neither callback.
		m_oTextInput.text = sText;
		m_oTextInput.Commit();
	}

	void Update()
	{
		if (m_bInputSelected == true)
		{
			string sInput = Input.inputString;
			for (int i = 0; i < sInput.Length; i++)
			{
				char charInput = sInput[i];
				if (charInput == "\b"[0])
				{
					// Backspace on empty text does nothing and calls no callback; e.g. "abc" with
					// input "\bd" becomes "ab" then "abd", firing the change callback twice.
					if (m_oTextInput.text.Length != 0)
					{
						m_oTextInput.text = m_oTextInput.text.Substring(0, m_oTextInput.text.Length - 1);
						m_oTextInput.Commit();

                        if(m_oNewTextInputCallback != null)
                        {
                            m_oNewTextInputCallback(m_oTextInput.text);
                        }
					}
				}
				else if ((charInput == "\n"[0]) || (charInput == "\r"[0]))
				{
                    // Enter or Return ends editing; OnUnselect calls the validate callback.
                    this.OnUnselect();
				}
				else
				{
					m_oTextInput.text += charInput;
					m_oTextInput.Commit();

                    if(m_oNewTextInputCallback != null)
                    {
                        m_oNewTextInputCallback(m_oTextInput.text);
                    }
                }
			}
		}
	}

	void OnClickedScreenZone(Object2DInputEvent oObject2DInputEvent)
	{
		// While the box is being edited, a tap in the screen zone outside its bounds ends editing.
		if(m_bInputSelected == true && m_oInputObject2DInput.isFingersInsideBoundingBox() == false)
		{
			OnUnselect();
		}

	}
}
