/*
 * On start, writes "Version:" plus VersionNumber.GetVersionNumber() into the text mesh and logs
 * the result.
 */
using UnityEngine.UI;

public class DisplayVersionNumber : UnityEngine.MonoBehaviour
{
	public TMPro.TextMeshProUGUI m_oVerstionTextMesh = null;
	
	private void Start()
	{
		m_oVerstionTextMesh.text = "Version:"+VersionNumber.GetVersionNumber();
		UnityEngine.Debug.Log(m_oVerstionTextMesh.text);
	}
}
