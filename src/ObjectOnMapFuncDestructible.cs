/*
 * Tracks the solidity of an object that can be damaged. Setting m_fCurrentSolidity while the
 * object is active fires m_oSolidityCallBack whenever the value changes. OnSolidityChange then
 * shows or hides a repair icon, adds the object to or removes it from the repair list, deactivates
 * it at zero, and notifies extra-info listeners. Writes are ignored from OnEnable until the build
 * finishes. Solidity is saved and loaded under one key.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapFuncDestructible : ObjectOnMapFuncReceiveAttack
{
	public float m_fInitSolidity = 1000f;

	public float m_fHeatWhenStartFire = 1f;

	[HideInInspector]
	private float m_fCurrentSolidityIntern;

	public ToolExt.SimpleCallBack m_oSolidityCallBack;

	private GameObject m_oIconRepair;

	public bool m_bActive = true;

	public float m_fCurrentSolidity
	{
		get
		{
			return this.m_fCurrentSolidityIntern;
		}
		set
		{
			// While inactive, the whole write is dropped, not just the callback.
			if (this.m_bActive)
			{
				float fCurrentSolidityIntern = this.m_fCurrentSolidityIntern;
				this.m_fCurrentSolidityIntern = value;
				// Assigning the same value again raises no callback.
				if (fCurrentSolidityIntern != this.m_fCurrentSolidityIntern && this.m_oSolidityCallBack != null)
				{
					this.m_oSolidityCallBack.Invoke();
				}
			}
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Writing the backing field directly restores full solidity without going through the
		// setter, so no callback fires.
		this.m_fCurrentSolidityIntern = this.m_fInitSolidity;
		this.m_oSolidityCallBack += this.OnSolidityChange;
		this.m_oIconRepair = null;
		this.m_bActive = false;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		this.m_oSolidityCallBack -= this.OnSolidityChange;
		if (this.m_oIconRepair != null)
		{
			this.m_oIconRepair.SetActive(false);
		}
		if (ToDoRepair.m_sToDoRepair != null)
		{
			ToDoRepair.m_sToDoRepair.RemoveRepair(this);
		}
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		this.m_bActive = true;
	}

	private void OnSolidityChange()
	{
		// A damaged object that is disabled falls to the else branch and is taken off the repair
		// list.
		if (this.IsDamaghed() && base.isActiveAndEnabled)
		{
			if (this.m_oIconRepair == null)
			{
				ObjectOnMapGrid objectOnMapGrid = this.m_oObjectOnMapLinked as ObjectOnMapGrid;
				if (objectOnMapGrid != null)
				{
					// An icon is taken only when none is held and the linked object is a grid
					// object. It is placed at that object's center, under the object's parent.
					this.m_oIconRepair = IconOnObjectManager.m_sIconManage.GetFreeGameObject(2);
					this.m_oIconRepair.transform.parent = objectOnMapGrid.transform.parent;
					this.m_oIconRepair.transform.position = objectOnMapGrid.GetCenterWorldPos();
				}
			}
			// This runs on every change while damaged, so it goes through AddUnique rather than a
			// plain add.
			ToDoRepair.m_sToDoRepair.AddUnique(this);
		}
		else
		{
			if (this.m_oIconRepair != null)
			{
				this.m_oIconRepair.SetActive(false);
				this.m_oIconRepair = null;
			}
			ToDoRepair.m_sToDoRepair.RemoveRepair(this);
		}
		// At zero or below the whole GameObject is deactivated, which runs OnDisable and its icon
		// and repair-list cleanup.
		if (this.m_fCurrentSolidity <= 0f)
		{
			base.gameObject.SetActive(false);
		}
		if (this.m_oObjectOnMapLinked.m_oExtraInfoChange != null)
		{
			this.m_oObjectOnMapLinked.m_oExtraInfoChange();
		}
	}

	public override string GetExtraInfo()
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (!(this.m_oObjectOnMapLinked is ObjectOnMapBuild) || (this.m_oObjectOnMapLinked is ObjectOnMapBuild && (this.m_oObjectOnMapLinked as ObjectOnMapBuild).IsBuildFinish()))
		{
			// Only exact full solidity omits the need-repair tag. For example, 1000/1000 shows
			// plainly, while 750/1000 is tagged.
			if (this.m_fCurrentSolidity == this.m_fInitSolidity)
			{
				stringBuilder.AppendFormat("<color=white>{2}: {0}/{1}</color>\n", (int)this.m_fCurrentSolidity, (int)this.m_fInitSolidity, ScriptLocalization.GUI_OBJECT_EXTRA_INFO_SOLIDITY);
			}
			else
			{
				stringBuilder.AppendFormat("<color=white>{2}: {0}/{1}</color> [{3}]\n", new object[]
				{
					(int)this.m_fCurrentSolidity,
					(int)this.m_fInitSolidity,
					ScriptLocalization.GUI_OBJECT_EXTRA_INFO_SOLIDITY,
					ScriptLocalization.GUI_OBJECT_EXTRA_INFO_NEED_REPAIR
				});
			}
		}
		else
		{
			// Unfinished builds show only the current value, with no maximum.
			stringBuilder.AppendFormat("<color=white>{1}: {0}</color>\n", (int)this.m_fCurrentSolidity, ScriptLocalization.GUI_OBJECT_EXTRA_INFO_SOLIDITY);
		}
		// The fire value is shown scaled by ten, so 1 displays as 10.
		stringBuilder.AppendFormat("<color=white>{1}: {0}</color>\n", (int)(this.m_fHeatWhenStartFire * 10f), ScriptLocalization.GUI_OBJECT_EXTRA_INFO_FIRE);
		return stringBuilder.ToString();
	}

	public bool IsDamaghed()
	{
		return this.m_fCurrentSolidity < this.m_fInitSolidity;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["CURRENT_SOLIDITY"] = this.m_fCurrentSolidity;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		JToken jtoken;
		// A missing key keeps the current value. A loaded value goes through the setter, so it is
		// dropped while the object is inactive.
		if (oData.TryGetValue("CURRENT_SOLIDITY", out jtoken))
		{
			this.m_fCurrentSolidity = jtoken.ToObject<float>();
		}
	}
}
