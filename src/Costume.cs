/*
 * Dresses a character in a costume made of optional pieces (jacket, tool, hat, head and body
 * sprites, a body animation rig, a head effect). Each piece is applied only if it is assigned and
 * its flag is set in the CostumePart mask. SetCostume moves the pieces under the character's
 * display anchors, and RemoveCostume moves them back under the costume's own root, undoes the
 * sprite and weapon changes, and deactivates the costume. The saved body position and the
 * head-effect handle carry state from one call to the other.
 */
using UnityEngine;

public class Costume : MonoBehaviour
{
	public virtual void SetCostume(Character oCharacter, CostumePart eCostumePart)
	{
		base.transform.parent = oCharacter.transform;
		// Both jacket variants are hidden first, so only the one chosen below is visible.
		if (this.m_oJacket != null)
		{
			this.m_oJacket.SetActive(false);
			if (this.m_oJacketXXL != null)
			{
				this.m_oJacketXXL.SetActive(false);
			}
			if ((eCostumePart & CostumePart.COSTUME_JACKET) != 0)
			{
				GameObject oJacket = this.m_oJacket;
				// The XXL jacket is used only when that variant exists and the character is XXL;
				// RemoveCostume applies the same test to choose which jacket to detach.
				if (this.m_oJacketXXL != null && oCharacter.m_oCharacterDisplay.m_bXXL)
				{
					oJacket = this.m_oJacketXXL;
				}
				oJacket.SetActive(true);
				oJacket.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform, false);
				oJacket.transform.localPosition = Vector3.zero + Costume.IN_FRONT_VECTOR;
				if (oJacket.GetComponentInChildren<tk2dSprite>() != null)
				{
					// Registering the jacket sprite with the body's Squeesh list makes it deform
					// with the body; RemoveCostume takes it out again.
					oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<Squeesh>().m_oSprites.Add(oJacket.GetComponentInChildren<tk2dSprite>());
				}
			}
		}
		if (this.m_oTool != null)
		{
			if ((eCostumePart & CostumePart.COSTUME_TOOL) != 0)
			{
				this.m_oTool.SetActive(true);
				this.m_oTool.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oTool.transform, false);
				this.m_oTool.transform.localPosition = Vector3.zero + Costume.IN_FRONT_VECTOR;
				// Moves the character's weapon to its back while the tool is held; RemoveCostume
				// calls WeaponFront to undo this.
				oCharacter.m_oCharacterDisplay.WeaponOnBack();
			}
			else
			{
				this.m_oTool.SetActive(false);
			}
		}
		if (this.m_oHat != null)
		{
			if ((eCostumePart & CostumePart.COSTUME_HAT) != 0)
			{
				this.m_oHat.SetActive(true);
				this.m_oHat.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oHat.transform, false);
				this.m_oHat.transform.localPosition = Costume.IN_FRONT_VECTOR;
			}
			else
			{
				this.m_oHat.SetActive(false);
			}
		}
		if (this.m_oHead != null && (eCostumePart & CostumePart.COSTUME_HEAD) != 0)
		{
			oCharacter.m_oCharacterDisplay.m_oHead.SetSprite(this.m_oHead.spriteId);
		}
		// Body sprites are swapped only when both sizes are assigned; the XXL flag picks the big
		// one.
		if (this.m_oBodyBig != null && this.m_oBodySmall != null && (eCostumePart & CostumePart.COSTUME_BODY) != 0)
		{
			if (oCharacter.m_oCharacterDisplay.m_bXXL)
			{
				oCharacter.m_oCharacterDisplay.m_oBody.SetSprite(this.m_oBodyBig.spriteId);
			}
			else
			{
				oCharacter.m_oCharacterDisplay.m_oBody.SetSprite(this.m_oBodySmall.spriteId);
			}
		}
		if (this.m_oBodyAnim != null)
		{
			if ((eCostumePart & CostumePart.COSTUME_BODY_ANIM) != 0)
			{
				// Inserts the animation object between the body and its parent, so animating it
				// moves the body. The body's local position is saved for RemoveCostume to restore.
				this.vSavedPosition = oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition;
				this.m_oBodyAnim.SetActive(true);
				this.m_oBodyAnim.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oBody.transform.parent, false);
				oCharacter.m_oCharacterDisplay.m_oBody.transform.SetParent(this.m_oBodyAnim.transform);
			}
			else
			{
				this.m_oBodyAnim.SetActive(false);
			}
		}
		// The default m_iFxHead of -1 disables the head effect; the effect sits 2 units closer on
		// z than the head.
		if (this.m_iFxHead >= 0 && (eCostumePart & CostumePart.COSTUME_FX_HEAD) != 0)
		{
			this.m_oFXHead = FXSystem.m_sFXSystem.StartFX(this.m_iFxHead, oCharacter.m_oCharacterDisplay.m_oHead.gameObject, new Vector3(0f, 0f, -2f));
		}
		// Costumes that should not walk switch off body balancing and reset the stand pose;
		// RemoveCostume turns balancing back on.
		if (!this.m_bWalkWithCostume)
		{
			CharacterBalancing oBalancing = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<CharacterBalancing>();
			oBalancing.enabled = false;
			oBalancing.ResetStand();
		}
	}

	public virtual void RemoveCostume(Character oCharacter)
	{
		if (this.m_oJacket != null && (this.m_oJacketXXL == null || !oCharacter.m_oCharacterDisplay.m_bXXL))
		{
			this.m_oJacket.transform.SetParent(base.transform, false);
			oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<Squeesh>().m_oSprites.Remove(this.m_oJacket.GetComponentInChildren<tk2dSprite>());
		}
		if (this.m_oJacketXXL != null && oCharacter.m_oCharacterDisplay.m_bXXL)
		{
			this.m_oJacketXXL.transform.SetParent(base.transform, false);
			oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<Squeesh>().m_oSprites.Remove(this.m_oJacketXXL.GetComponentInChildren<tk2dSprite>());
		}
		if (this.m_oTool != null)
		{
			this.m_oTool.transform.SetParent(base.transform, false);
			oCharacter.m_oCharacterDisplay.WeaponFront();
		}
		if (this.m_oHat != null)
		{
			this.m_oHat.transform.SetParent(base.transform, false);
		}
		if (this.m_oHead != null)
		{
			oCharacter.m_oCharacterDisplay.RestoreHeadSprite();
		}
		if (this.m_oBodyBig != null && this.m_oBodySmall != null)
		{
			oCharacter.m_oCharacterDisplay.RestoreBodySprite();
		}
		if (this.m_oBodyAnim != null)
		{
			// Puts the body back under the character's own transform and restores the position
			// saved in SetCostume.
			oCharacter.m_oCharacterDisplay.m_oBody.transform.SetParent(oCharacter.transform);
			oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = this.vSavedPosition;
		}
		if (this.m_oFXHead != null)
		{
			this.m_oFXHead.SetActive(false);
		}
		if (!this.m_bWalkWithCostume)
		{
			CharacterBalancing oBalancing = oCharacter.m_oCharacterDisplay.m_oBody.GetComponent<CharacterBalancing>();
			oBalancing.enabled = true;
			oBalancing.ResetStand();
		}
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Effect index passed to FXSystem.StartFX; negative values mean no effect.
	/// </summary>
	public int m_iFxHead = -1;

	public GameObject m_oHat;

	public GameObject m_oTool;

	public GameObject m_oJacket;

	public GameObject m_oJacketXXL;

	public tk2dSprite m_oHead;

	public tk2dSprite m_oBodyBig;

	public tk2dSprite m_oBodySmall;

	public GameObject m_oBodyAnim;

	public bool m_bWalkWithCostume = true;

	private GameObject m_oFXHead;

	private Vector3 vSavedPosition;

	/// <summary>
	/// A -1 z offset that places pieces in front of their anchor.
	/// </summary>
	private static Vector3 IN_FRONT_VECTOR = new Vector3(0f, 0f, -1f);

	private const float F_TOOL_DECAL_UP = 10f;

	/// <summary>
	/// Set and read by CostumeManager to decide whether the costume is detached from the character
	/// one frame after removal.
	/// </summary>
	public bool m_bResetParentHierarchy;
}
