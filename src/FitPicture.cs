/*
 * Inspector-run helpers that size a UI Image relative to its sprite or its parent.
 * ConfigureBackgroundAspectRation makes width drive height through an AspectRatioFitter, using the
 * sprite texture's aspect ratio. ConfigurePictureLayer converts the current pixel offsets into
 * anchors. It then sizes the anchors so the image covers the same fraction of its parent as its
 * texture does of the parent's texture. Each method logs an error and changes nothing when the
 * Image or the parent is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class FitPicture : MonoBehaviour {

	[AdvancedInspector.Inspect]
	private void ConfigureBackgroundAspectRation()
	{
		
		Image oImage = GetComponent<Image>();
		if (oImage != null)
		{
			oImage.preserveAspect = false;
			AspectRatioFitter oAspectRatioFitter = GetComponent<AspectRatioFitter>();
			if (oAspectRatioFitter == null)
			{
				oAspectRatioFitter = this.gameObject.AddComponent<AspectRatioFitter>();
			}
			oAspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
			// Texture width over height: 1920x1080 gives about 1.78, so the fitter sets height to
			// width divided by 1.78.
			oAspectRatioFitter.aspectRatio = oImage.sprite.texture.width / (float)oImage.sprite.texture.height;

		}
		else
		{
			Debug.LogError("No image");
		}
	}

	[AdvancedInspector.Inspect]
	private void ConfigurePictureLayer()
	{
		Image oImage = GetComponent<Image>();
		if (oImage != null)
		{
			oImage.preserveAspect = false;
			// Offsets are turned into anchors first, because FitParentResolution builds from
			// anchorMin and then zeroes the offsets.
			AnchorsToCorner();
			FitParentResolution();
		}
		else
		{
			Debug.LogError("No image");
		}
	}

	[AdvancedInspector.Inspect]
	private void FitParentResolution()
	{
		if (transform.parent != null)
		{
			Image oImage = GetComponent<Image>();
			Image PoImageParent = transform.parent.GetComponent<Image>(); 
			// Fraction of the parent's texture that this texture spans: a 512-wide texture on a
			// 2048-wide parent gives 0.25.
			float fWidthRatio = (oImage.sprite.texture.width / (float)PoImageParent.sprite.texture.width);
			float fHeigthRatio = (oImage.sprite.texture.height / (float)PoImageParent.sprite.texture.height);
			RectTransform rRectTransform = this.transform as RectTransform;
			// anchorMax is placed that fraction past anchorMin, and the zero offsets make the rect
			// exactly the anchor box.
			rRectTransform.anchorMax = new Vector2(rRectTransform.anchorMin.x + fWidthRatio, rRectTransform.anchorMin.y + fHeigthRatio);
			rRectTransform.offsetMin = new Vector2(0, 0);
			rRectTransform.offsetMax = new Vector2(0, 0);
		}
		else
		{
			Debug.LogError("No parent");
		}
	}

	[AdvancedInspector.Inspect]
	private void AnchorsToCorner()
	{
		if (transform.parent != null)
		{
			RectTransform oRectTransform = this.transform as RectTransform;
			RectTransform oParent = transform.parent as RectTransform;


			// Works only when both this object and its parent use a RectTransform; otherwise
			// nothing changes.
			if (oRectTransform == null || oParent == null)
			{
				return;
			}

			// Anchors are expressed in Normalized
			Vector2 newAnchorsMin = new Vector2(oRectTransform.anchorMin.x + oRectTransform.offsetMin.x / oParent.rect.width,
			oRectTransform.anchorMin.y + oRectTransform.offsetMin.y / oParent.rect.height);
			// Pixel offsets divided by the parent size become anchor shifts. For example, an
			// offsetMax.x of -50 in a 500-wide parent moves anchorMax.x in by 0.1.
			Vector2 newAnchorsMax = new Vector2(oRectTransform.anchorMax.x + oRectTransform.offsetMax.x / oParent.rect.width,
			oRectTransform.anchorMax.y + oRectTransform.offsetMax.y / oParent.rect.height);

			oRectTransform.anchorMin = newAnchorsMin;
			oRectTransform.anchorMax = newAnchorsMax;
			// Offsets are zeroed after the anchors absorb them, so the rect keeps the same
			// on-screen size and position.
			oRectTransform.offsetMax = oRectTransform.offsetMin = new Vector2(0, 0);
		}
		else
		{
			Debug.LogError("No parent");
		}
	}
}
