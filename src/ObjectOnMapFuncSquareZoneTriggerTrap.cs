/*
 * Trap zone that counts the characters standing in its square and invokes m_oTrapStart once the
 * count reaches the victim threshold. Configure reads the threshold from the traps table on Awake
 * and OnEnable. Enter and leave handlers are attached in OnBuildFinished and detached in
 * OnDisable. Saves keep the occupants' IDs and the threshold; occupants are restored in two steps,
 * with GetData queuing the references and ResolveRef turning them back into characters.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class ObjectOnMapFuncSquareZoneTriggerTrap : ObjectOnMapFuncSquareZoneTrigger 
{
	public ToolExt.SimpleCallBack m_oTrapStart;
	private ObjectOnMapFuncCoolDown m_oObjectOnMapFuncCoolDown;
	public List<Character> m_oCharacterInTheZone = new List<Character>();
	private ProgressionGUI m_oTrapStartProgression;
	
	/// <summary>
	/// Number of counted characters that fires the trap; it is overwritten by Configure,
	/// OnBuildFinished and save loading.
	/// </summary>
	public int m_iNbCharacterBeforeStartTrap = 1;
	public bool m_bTriggerActive = true;

	public override void Awake()
	{
		base.Awake();
		Configure();
		m_oObjectOnMapFuncCoolDown = GetComponent<ObjectOnMapFuncCoolDown>();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		Configure();
	}	

	public override void OnDisable()
	{
		base.OnDisable();
		m_oCharacterEnterZone -= EnterZone;
		m_oCharacterLeaveZone -= LeaveZone;
		m_oCharacterInTheZone.Clear();
		RemoveProgressionStartTrap();
		m_bTriggerActive = true;	
	}

	/// <summary>
	/// Types with no row in the traps table keep the current threshold.
	/// </summary>
	public virtual void Configure()
	{
		if(TrapsBase.Instance.Rows.ContainsKey(GetObjectOnMapAttach().GetObjectOnMapType()))
		{
			m_iNbCharacterBeforeStartTrap = 	TrapsBase.Instance.Rows[GetObjectOnMapAttach().GetObjectOnMapType()]._NbVictims;
		}
	}

	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		m_oCharacterEnterZone += EnterZone;
		m_oCharacterLeaveZone += LeaveZone;
		// When the map is already loaded, the threshold is set to 1, replacing the table value
		// read by Configure.
		if(MapManager.m_bIsMapLoaded)
		{
			SetNbCharacterToTrigger(1);

		}
	}

	/// <summary>
	/// The function-active check applies only when the attached object is an ObjectOnMapGrid. A
	/// character with immunity 0.3 passes when Random.value is above 0.3, about 70% of the time;
	/// immunity of 1 or more never passes.
	/// </summary>
	public void EnterZone(Character oCharacter , int iX , int iy)
	{
		if(!(GetObjectOnMapAttach() is ObjectOnMapGrid) ||  (GetObjectOnMapAttach() as ObjectOnMapGrid).m_bIsFunctionActive)
		{
			if(oCharacter.m_oCharacterCarac.m_oImmunToTrap.GetFloatValue()<1 && Random.value>oCharacter.m_oCharacterCarac.m_oImmunToTrap.GetFloatValue())// Char Not immune to trap
            {
                if (m_bTriggerActive)
                {
                    m_oCharacterInTheZone.Add(oCharacter);
                    // The trap fires only when the count equals the threshold exactly. Further
                    // arrivals do not fire it again until the count drops and climbs back to that
                    // value.
                    if (m_oCharacterInTheZone.Count == m_iNbCharacterBeforeStartTrap)
                    {
                        m_oTrapStart.Invoke();
                    }
                }
            }
            else  if(oCharacter.m_eCharacterFamily!=CharacterFamily.MONSTER)// MEANS THE CHARACTER IS IMMUNE 
            {
                TextFeedBack.m_sTextFeedBack.DisplayTextWithIcon(ScriptLocalization.IMMUNE_TRAP, oCharacter.transform.position, true);
            }

		}
	}

	/// <summary>
	/// Removes the first matching entry only.
	/// </summary>
	public void LeaveZone(Character oCharacter , int iX , int iy)
	{
		m_oCharacterInTheZone.Remove(oCharacter);
	}

	private void RemoveProgressionStartTrap()
	{
		if(m_oTrapStartProgression!=null)
		{
			m_oTrapStartProgression.gameObject.SetActive(false);
			m_oTrapStartProgression = null;
		}
	}

	public void SetNbCharacterToTrigger(int iNbCharacter)
	{
		m_iNbCharacterBeforeStartTrap = iNbCharacter;
	}
	#region GameSave
	/// <summary>
	/// Occupants are saved by unique ID, because character references cannot be stored directly.
	/// </summary>
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		
		JArray oArray = new JArray();
		oData.Add("oCharacterList",oArray);
		foreach(Character oChar in m_oCharacterInTheZone)
		{
			JObject oChara = new JObject();
			oChara["oCharacter"] = oChar.sUniqueID;
			oArray.Add(oChara);
		}

		oData["m_iCurrentNbCharacterAttracted"] = JToken.FromObject(m_iNbCharacterBeforeStartTrap);
	}
	
	/// <summary>
	/// Entries are only queued here; the list stays empty until ResolveRef runs.
	/// </summary>
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		m_oCharacterInTheZone.Clear();
		JToken oToken;
		if(oData.TryGetValue("oCharacterList",out oToken))
		{
			JArray oArray = oData["oCharacterList"] as JArray;
			
			for(int i= 0 ; i<oArray.Count ; i++)
			{
				JObject oChar = oArray[i] as JObject;
				Character.m_sCharacterResolve.ReadRefTokenTemp(this,oChar,"oCharacter");		
			}
		}

		oData.GetDataVerif("m_iCurrentNbCharacterAttracted",ref m_iNbCharacterBeforeStartTrap);
		SetNbCharacterToTrigger(m_iNbCharacterBeforeStartTrap);
	}
	
	/// <summary>
	/// Fills m_oCharacterInTheZone from the references queued in GetData, so it must run after
	/// GetData.
	/// </summary>
	public override void ResolveRef()
	{
		Character.m_sCharacterResolve.ResolveList<Character>(this,"oCharacter",ref m_oCharacterInTheZone);
	}
	
	public override void AfterAllObjectOnMapLoad()
	{
		base.AfterAllObjectOnMapLoad();
	}
	#endregion
}
