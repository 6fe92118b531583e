/*
 * Adds a bonus to one task group's entry in the character's task bonus table while attached, and
 * subtracts it again when detached. The task type, cast to int, selects the entry in
 * m_iTask_Bonus, and the same index is used for adding and subtracting. GetInfo produces at most
 * one line, for whichever listed task group matches m_eTaskType. AddData and GetData persist the
 * task type and the bonus.
 */
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class CharacterModifierTaskBonusPermanent : CharacterModifierPermanent
{
	public override void AddModifier()
	{
		base.AddModifier();
		// The enum value cast to int is the index into m_iTask_Bonus, so m_eTaskType must stay
		// within that array's range.
		this.m_oCharacter.m_oCharacterCarac.m_iTask_Bonus[(int)this.m_eTaskType].AddValue(this.m_fTaskBonus);
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		// Uses SubstractValue with the same index and amount. Changing m_eTaskType or m_fTaskBonus
		// while attached would subtract from a different entry or by a different amount.
		this.m_oCharacter.m_oCharacterCarac.m_iTask_Bonus[(int)this.m_eTaskType].SubstractValue(this.m_fTaskBonus);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// The task type is saved under "m_eTaskBonus", not its field name, and GetData reads the
		// same key.
		oData["m_eTaskBonus"] = JToken.FromObject(this.m_eTaskType);
		oData["m_fTaskBonus"] = this.m_fTaskBonus;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_eTaskBonus", ref this.m_eTaskType);
		oData.GetDataVerif("m_fTaskBonus", ref this.m_fTaskBonus);
	}

	public override string GetInfo()
	{
		// Checks the task groups one after another, and only the one equal to m_eTaskType appends
		// text. If m_eTaskType is not one of these groups, the result is empty.
		StringBuilder stringBuilder = new StringBuilder();
		this.AddValueInfo(TaskManager.TaskGroupType.COOKING, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_COOKING, ref stringBuilder, ColorManager.White);
		// FIRST_TYPE is shown with the build title.
		this.AddValueInfo(TaskManager.TaskGroupType.FIRST_TYPE, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_BUILD, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.COMMUNICATION, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_COMMUNICATION, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.CUTTING_WOOD, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_CUTTING_WOOD, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.DIGGING, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_DIGGING, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.FACTORY, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_FACTORY, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.FIRE, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_FIRE, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.GATHERING_RESOURCE, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_GATHERING_RESOURCE, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.LABORATORY, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_LABORATORY, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.MAINTENANCE, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_MAINTENANCE, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.REFILL, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_REFILL, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.TRAINING, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_TRAINING, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.STORE_RESSOURCES, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_STORE_RESSOURCES, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.FEED, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_FEED, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(TaskManager.TaskGroupType.SLEEP, this.m_fTaskBonus, ScriptLocalization.TASK_GROUP_TYPE_TITLE_SLEEP, ref stringBuilder, ColorManager.White);
		return stringBuilder.ToString();
	}

	private void AddValueInfo(TaskManager.TaskGroupType eTaskType, float fValue, string sName, ref StringBuilder oStringbuilder, Color oColor)
	{
		if (this.m_eTaskType == eTaskType)
		{
			// Unlike the other modifiers, there is no zero check here, so a bonus of 0 is still
			// printed, as "+0". For example, 3.4 is rounded and shown as "+3".
			oStringbuilder.AppendFormat("{0} {1}\n".GetRichTextColor(oColor), sName, Mathf.RoundToInt(fValue).ToString("+0;-#"));
		}
	}

	public TaskManager.TaskGroupType m_eTaskType;

	public float m_fTaskBonus;
}
