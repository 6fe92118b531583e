/*
 * Scales the image on enable so its height becomes twice m_fMaxHeight. A rect 40 high with a max
 * height of 10 gets a scale of 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageFit : MonoBehaviour {

	public Image m_oImage;
	public float m_fMaxHeight = 10;
	private void OnEnable()
	{
		FitImage();
	}

	[AdvancedInspector.Inspect]
	public void FitImage()
	{
		m_oImage.gameObject.SetActive(true);
		m_oImage.transform.localScale = m_fMaxHeight * 2f / m_oImage.rectTransform.sizeDelta.y * Vector2.one;
	}
}
