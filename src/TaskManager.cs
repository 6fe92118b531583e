/*
 * Keeps the game-wide table of task groups: which task types belong to each group, each type's
 * sub-priority, and the order in which groups rank, and saves and restores both. Awake publishes
 * the instance through m_sTaskManager, builds the default order and fills the two lookup
 * dictionaries; later getters call InitList again as a guard. Changing a group's rank or a type's
 * sub-priority makes every monster's CharacterAI refresh its priorities and stops the affected
 * work on active monsters. Names, descriptions, sprites and the room flag are fixed lookups by
 * TaskGroupType. On load, GetData restores the order and replays saved sub-priorities through
 * SetSubTaskPriority, and AfterLoad refreshes all monsters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskManager : MonoBehaviour, ISaveLoad
{
	/// <summary>
	/// Pairs a task type with its adjustable sub-priority; it is a reference type, so
	/// SetSubTaskPriority changes the entry held in m_oTaskGroupTypeTaskType in place.
	/// </summary>
	[HideInInspector]
	public class TaskTypePriority
	{
		public Type m_oType;

		public SubTaskPriority m_eSubPriority;

		public TaskTypePriority(Type oType, SubTaskPriority iSubPriority)
		{
			m_oType = oType;
			m_eSubPriority = iSubPriority;
		}
	}

	/// <summary>
	/// Values run NO_PRIORITY 0, VERY_LOW and FIRST_RIORITY 1, LOW 2, NORMAL 3, HIGH 4, VERY_HIGH
	/// 5, then TOP_PRIORITY jumps to 20 and MAX_PRIORITY follows at 21.
	/// </summary>
	public enum SubTaskPriority
	{
		NO_PRIORITY,
		VERY_LOW,
		FIRST_RIORITY = VERY_LOW,
		LOW,
		NORMAL,
		HIGH,
		VERY_HIGH,
		TOP_PRIORITY = 20,
		MAX_PRIORITY
	}

	/// <summary>
	/// Groups 0 to 14 are contiguous, so their int value doubles as an index into m_oTaskGroupImage
	/// and as the loop counter in InitDefaultPriorityOrder and AddData; NB_TYPE is the count, not a
	/// group.
	/// </summary>
	public enum TaskGroupType
	{
		NO_GROUP = -1,
		FIRST_TYPE = 0,
		BUILD = FIRST_TYPE,
		CUTTING_WOOD = 1,
		DIGGING = 2,
		GATHERING_RESOURCE = 3,
		MAINTENANCE = 4,
		STORE_RESSOURCES = 5,
		FIRE = 6,
		REFILL = 7,
		FACTORY = 8,
		COMMUNICATION = 9,
		COOKING = 10,
		LABORATORY = 11,
		TRAINING = 12,
		FEED = 13,
		SLEEP = 14,
		NB_TYPE = 15
	}

	public const int m_icNbTaskGroup = (int)TaskGroupType.NB_TYPE;

	/// <summary>
	/// Indexed by (int)TaskGroupType, so entries must follow the enum order and cover 0 to 14.
	/// </summary>
	public Sprite[] m_oTaskGroupImage;

	[HideInInspector]
	public static TaskManager m_sTaskManager;

	/// <summary>
	/// Set once InitList has filled both dictionaries so repeated calls return at once; cleared in
	/// OnDestroy.
	/// </summary>
	private bool m_bListInit;

	/// <summary>
	/// Shared buffer returned by GetCurrentTaskListForGroup; each call clears and refills it, so a
	/// caller holding an earlier result sees it change.
	/// </summary>
	private List<TaskWatch> m_oCurrentTaskList = new List<TaskWatch>();

	/// <summary>
	/// Group ranking held as list order; a group's priority is its index here.
	/// </summary>
	private List<TaskGroupType> m_oTaskGroupInPriorityOrder = new List<TaskGroupType>();

	[HideInInspector]
	public Dictionary<TaskGroupType, List<TaskTypePriority>> m_oTaskGroupTypeTaskType = new Dictionary<TaskGroupType, List<TaskTypePriority>>();

	[HideInInspector]
	public Dictionary<Type, TaskGroupType> m_oTaskTypeTaskGroupType = new Dictionary<Type, TaskGroupType>();

	private void Awake()
	{
		m_sTaskManager = this;
		InitDefaultPriorityOrder();
		InitList();
	}

	private void OnDestroy()
	{
		m_sTaskManager = null;
		m_bListInit = false;
	}

	private void InitList()
	{
		if (m_bListInit)
		{
			return;
		}
		// Clearing first keeps Add from throwing on existing keys when the flag was reset while
		// the dictionaries still held data.
		m_oTaskGroupTypeTaskType.Clear();
		m_oTaskTypeTaskGroupType.Clear();
		// Each group from 0 to 14 gets one entry; the dictionary indexers in the getters and
		// AddData throw for a group with no key, such as NO_GROUP.
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.FEED, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchFeedStorage), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.SLEEP, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchSleep), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.FACTORY, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchCraftBench), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftBenchAdvanced), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.COMMUNICATION, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchDistributNewspaper), SubTaskPriority.TOP_PRIORITY),
			new TaskTypePriority(typeof(TaskWatchCraftPress), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftPressDesk), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftSpam), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.FIRST_TYPE, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchCraftBuild), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.COOKING, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchProcessCorps), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftKitchen), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftSmokeHouse), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.CUTTING_WOOD, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchChopWood), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.GATHERING_RESOURCE, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchPick), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.STORE_RESSOURCES, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchCarryToStorage), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.FIRE, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchExtinguishFire), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.DIGGING, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchDigStone), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.MAINTENANCE, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchCleanBlood), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchRepair), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.LABORATORY, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchResearch), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchDoctor), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftPotion), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftResearchPointsBasic), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchCraftResearchPointsAdvanced), SubTaskPriority.NORMAL)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.REFILL, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchCraftRefill), SubTaskPriority.NORMAL),
			new TaskTypePriority(typeof(TaskWatchPowerWalk), SubTaskPriority.HIGH)
		});
		m_oTaskGroupTypeTaskType.Add(TaskGroupType.TRAINING, new List<TaskTypePriority>
		{
			new TaskTypePriority(typeof(TaskWatchTraining), SubTaskPriority.NORMAL)
		});
		// Dictionary.Add throws if a task type is listed under two groups, so each type must
		// appear in one group only.
		foreach (KeyValuePair<TaskGroupType, List<TaskTypePriority>> oGroupTypes in m_oTaskGroupTypeTaskType)
		{
			foreach (TaskTypePriority oTypePriority in oGroupTypes.Value)
			{
				m_oTaskTypeTaskGroupType.Add(oTypePriority.m_oType, oGroupTypes.Key);
			}
		}
		m_bListInit = true;
	}

	/// <summary>
	/// True for every group except TRAINING, FEED, SLEEP and NO_GROUP.
	/// </summary>
	public bool IsTaskGroupWork(TaskGroupType eTaskGroupType)
	{
		return eTaskGroupType != TaskGroupType.TRAINING && eTaskGroupType != TaskGroupType.FEED && eTaskGroupType != TaskGroupType.SLEEP && eTaskGroupType != TaskGroupType.NO_GROUP;
	}

	/// <summary>
	/// Only FEED and SLEEP are on by default.
	/// </summary>
	public bool IsTaskDefaultEnabled(TaskGroupType eTaskGroupType)
	{
		return eTaskGroupType == TaskGroupType.FEED || eTaskGroupType == TaskGroupType.SLEEP;
	}

	/// <summary>
	/// Asks the character's task pool for one instance per registered type, in the group's listed
	/// order, casting each to TaskWatch; a result that is not a TaskWatch lands in the list as
	/// null.
	/// </summary>
	public List<TaskWatch> GetCurrentTaskListForGroup(CharacterAI oCharacterAI, TaskGroupType eTaskGroupType)
	{
		InitList();
		m_oCurrentTaskList.Clear();
		List<TaskTypePriority> oTypePriorities = m_oTaskGroupTypeTaskType[eTaskGroupType];
		foreach (TaskTypePriority oTypePriority in oTypePriorities)
		{
			m_oCurrentTaskList.Add(oCharacterAI.m_oTaskPool.GetTask(oTypePriority.m_oType) as TaskWatch);
		}
		return m_oCurrentTaskList;
	}

	/// <summary>
	/// Returns a fresh list parallel to GetCurrentTaskListForGroup's result, entry i matching type
	/// i; the character argument is not read.
	/// </summary>
	public List<SubTaskPriority> GetCurrentTaskListForGroupSubPriority(CharacterAI oCharacterAI, TaskGroupType eTaskGroupType)
	{
		InitList();
		List<SubTaskPriority> oSubPriorities = new List<SubTaskPriority>();
		List<TaskTypePriority> oTypePriorities = m_oTaskGroupTypeTaskType[eTaskGroupType];
		foreach (TaskTypePriority oTypePriority in oTypePriorities)
		{
			oSubPriorities.Add(oTypePriority.m_eSubPriority);
		}
		return oSubPriorities;
	}

	/// <summary>
	/// Falls back to NO_GROUP for a type listed in no group.
	/// </summary>
	public TaskGroupType GetCurrentTaskGroup(Type oTaskType)
	{
		InitList();
		if (m_oTaskTypeTaskGroupType.ContainsKey(oTaskType))
		{
			return m_oTaskTypeTaskGroupType[oTaskType];
		}
		return TaskGroupType.NO_GROUP;
	}

	/// <summary>
	/// NO_GROUP and NB_TYPE have no case and yield NO_TEXT.
	/// </summary>
	public LocalizeEnum GetTakDescription(TaskGroupType eTaskGroupType)
	{
		switch (eTaskGroupType)
		{
		case TaskGroupType.COMMUNICATION:
			return LocalizeEnum.TASK_GROUP_TYPE_COMMUNICATION;
		case TaskGroupType.FIRST_TYPE:
			return LocalizeEnum.TASK_GROUP_TYPE_BUILD;
		case TaskGroupType.COOKING:
			return LocalizeEnum.TASK_GROUP_TYPE_COOKING;
		case TaskGroupType.CUTTING_WOOD:
			return LocalizeEnum.TASK_GROUP_TYPE_CUTTING_WOOD;
		case TaskGroupType.GATHERING_RESOURCE:
			return LocalizeEnum.TASK_GROUP_TYPE_GATHERING_RESSOURCE;
		case TaskGroupType.FIRE:
			return LocalizeEnum.TASK_GROUP_TYPE_FIRE;
		case TaskGroupType.STORE_RESSOURCES:
			return LocalizeEnum.TASK_GROUP_TYPE_STORE_RESSOURCES;
		case TaskGroupType.DIGGING:
			return LocalizeEnum.TASK_GROUP_TYPE_DIGGING;
		case TaskGroupType.MAINTENANCE:
			return LocalizeEnum.TASK_GROUP_TYPE_MAINTENANCE;
		case TaskGroupType.LABORATORY:
			return LocalizeEnum.TASK_GROUP_TYPE_LABORATORY;
		case TaskGroupType.FACTORY:
			return LocalizeEnum.TASK_GROUP_TYPE_FACTORY;
		case TaskGroupType.REFILL:
			return LocalizeEnum.TASK_GROUP_TYPE_REFILL;
		case TaskGroupType.TRAINING:
			return LocalizeEnum.TASK_GROUP_TYPE_TRAINING;
		case TaskGroupType.FEED:
			return LocalizeEnum.TASK_GROUP_TYPE_FEED;
		case TaskGroupType.SLEEP:
			return LocalizeEnum.TASK_GROUP_TYPE_SLEEP;
		default:
			return LocalizeEnum.NO_TEXT;
		}
	}

	/// <summary>
	/// Same mapping for the title string; unmatched groups give an empty string.
	/// </summary>
	public string GetTakGroupName(TaskGroupType eTaskGroupType)
	{
		switch (eTaskGroupType)
		{
		case TaskGroupType.COMMUNICATION:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_COMMUNICATION;
		case TaskGroupType.FIRST_TYPE:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_BUILD;
		case TaskGroupType.COOKING:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_COOKING;
		case TaskGroupType.CUTTING_WOOD:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_CUTTING_WOOD;
		case TaskGroupType.GATHERING_RESOURCE:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_GATHERING_RESOURCE;
		case TaskGroupType.FIRE:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_FIRE;
		case TaskGroupType.STORE_RESSOURCES:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_STORE_RESSOURCES;
		case TaskGroupType.DIGGING:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_DIGGING;
		case TaskGroupType.MAINTENANCE:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_MAINTENANCE;
		case TaskGroupType.LABORATORY:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_LABORATORY;
		case TaskGroupType.FACTORY:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_FACTORY;
		case TaskGroupType.REFILL:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_REFILL;
		case TaskGroupType.TRAINING:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_TRAINING;
		case TaskGroupType.FEED:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_FEED;
		case TaskGroupType.SLEEP:
			return ScriptLocalization.TASK_GROUP_TYPE_TITLE_SLEEP;
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Throws IndexOutOfRangeException for NO_GROUP (-1) or any value past the array's end.
	/// </summary>
	public Sprite GetTaskGroupImage(TaskGroupType eTaskGroupType)
	{
		return m_oTaskGroupImage[(int)eTaskGroupType];
	}

	/// <summary>
	/// Only FACTORY, COMMUNICATION, COOKING, LABORATORY and TRAINING return true; FEED, SLEEP,
	/// REFILL and any other value fall to false.
	/// </summary>
	public bool IsTaskGroupInRoom(TaskGroupType eTaskGroupType)
	{
		switch (eTaskGroupType)
		{
		case TaskGroupType.FACTORY:
		case TaskGroupType.COMMUNICATION:
		case TaskGroupType.COOKING:
		case TaskGroupType.LABORATORY:
		case TaskGroupType.TRAINING:
			return true;
		case TaskGroupType.FIRST_TYPE:
		case TaskGroupType.CUTTING_WOOD:
		case TaskGroupType.DIGGING:
		case TaskGroupType.GATHERING_RESOURCE:
		case TaskGroupType.MAINTENANCE:
		case TaskGroupType.STORE_RESSOURCES:
		case TaskGroupType.FIRE:
			return false;
		default:
			return false;
		}
	}

	/// <summary>
	/// NO_PRIORITY, TOP_PRIORITY and MAX_PRIORITY have no case and return the fixed "unknown
	/// priority" text.
	/// </summary>
	public string GetSubPriorityName(SubTaskPriority oSubPriority)
	{
		switch (oSubPriority)
		{
		case SubTaskPriority.VERY_LOW:
			return ScriptLocalization.SUB_PRIORITY_VERY_LOW;
		case SubTaskPriority.LOW:
			return ScriptLocalization.SUB_PRIORITY_LOW;
		case SubTaskPriority.NORMAL:
			return ScriptLocalization.SUB_PRIORITY_NORMAL;
		case SubTaskPriority.HIGH:
			return ScriptLocalization.SUB_PRIORITY_HIGH;
		case SubTaskPriority.VERY_HIGH:
			return ScriptLocalization.SUB_PRIORITY_VERY_HIGH;
		default:
			return "unknown priority";
		}
	}

	/// <summary>
	/// Shows levels below 5 as that many stars and from 5 on as the number plus one star, tinted
	/// with the attribute colour whose alpha grows with the level: level 3 gives "***" at alpha 0.1
	/// + 0.9 × 0.6 = 0.64, level 0 an empty string at 0.1, and level 7 gives "7*" at alpha 1 since
	/// Mathf.Lerp clamps its factor.
	/// </summary>
	public static string GetTaskLevelBonusToString(SimpleAttribut iLevel)
	{
		string empty = string.Empty;
		empty = ((iLevel.GetIntValue() >= 5) ? (iLevel.GetIntValue().ToString() + '*') : new string('*', iLevel.GetIntValue()));
		Color color = Singleton<ColorManager>.m_sInstance.ATTRIBUT_COLOR;
		color.a = Mathf.Lerp(0.1f, 1f, iLevel.GetIntValue() / 5f);
		return MonoExt.GetRichTextColor(color, empty);
	}

	/// <summary>
	/// Adds groups 14 down to 0, then moves SLEEP and FEED to the end, giving TRAINING, LABORATORY,
	/// …, BUILD, SLEEP, FEED, so SLEEP gets index 13 and FEED 14.
	/// </summary>
	public void InitDefaultPriorityOrder()
	{
		m_oTaskGroupInPriorityOrder.Clear();
		for (int iGroup = 14; iGroup >= 0; iGroup--)
		{
			m_oTaskGroupInPriorityOrder.Add((TaskGroupType)iGroup);
		}
		AddSeleepFeeAtTopPriority();
	}

	/// <summary>
	/// Remove then Add puts each group last whether or not it was present; SLEEP is appended before
	/// FEED, so FEED ends up at the very end.
	/// </summary>
	private void AddSeleepFeeAtTopPriority()
	{
		m_oTaskGroupInPriorityOrder.Remove(TaskGroupType.SLEEP);
		m_oTaskGroupInPriorityOrder.Remove(TaskGroupType.FEED);
		m_oTaskGroupInPriorityOrder.Add(TaskGroupType.SLEEP);
		m_oTaskGroupInPriorityOrder.Add(TaskGroupType.FEED);
	}

	/// <summary>
	/// The group's index in the order list, or -1 when the group is not in it, as for NO_GROUP.
	/// </summary>
	public int GetTaskGroupPriority(TaskGroupType oTaskGroupType)
	{
		return m_oTaskGroupInPriorityOrder.FindIndex((TaskGroupType X) => X == oTaskGroupType);
	}

	/// <summary>
	/// Indexes outside 0 to 14 are ignored. The displaced group is read before the list changes:
	/// with [A,B,C,D], moving A to 2 reads C, and Remove plus Insert give [B,C,A,D]. All monsters
	/// then refresh their priorities, and each active monster gets StopTaskGroupType for both the
	/// displaced and the moved group.
	/// </summary>
	public void SetTaskGroupPriority(TaskGroupType oTaskGroupType, int iIndex)
	{
		if (iIndex >= 0 && iIndex < m_icNbTaskGroup)
		{
			TaskGroupType eGroupDisplaced = m_oTaskGroupInPriorityOrder[iIndex];
			m_oTaskGroupInPriorityOrder.Remove(oTaskGroupType);
			m_oTaskGroupInPriorityOrder.Insert(iIndex, oTaskGroupType);
			foreach (Monster monster in Monster.m_sMonsterList)
			{
				monster.m_oCharaterAI.RefreshAllTaskPriority();
			}
			foreach (Monster monsterActive in Monster.m_sMonsterActiveList)
			{
				monsterActive.m_oCharaterAI.StopTaskGroupType(eGroupDisplaced);
				monsterActive.m_oCharaterAI.StopTaskGroupType(oTaskGroupType);
			}
		}
	}

	/// <summary>
	/// Updates the first matching entry in the given group; when the type is not listed there, type
	/// stays null and no priority changes, yet all monsters still refresh and StopSubTask receives
	/// null.
	/// </summary>
	public void SetSubTaskPriority(Type TaskType, TaskGroupType eTaskGroupType, SubTaskPriority eSubTaskPriority)
	{
		InitList();
		Type type = null;
		foreach (TaskTypePriority oTypePriority in m_oTaskGroupTypeTaskType[eTaskGroupType])
		{
			if (TaskType == oTypePriority.m_oType)
			{
				type = oTypePriority.m_oType;
				oTypePriority.m_eSubPriority = eSubTaskPriority;
				break;
			}
		}
		foreach (Monster monster in Monster.m_sMonsterList)
		{
			monster.m_oCharaterAI.RefreshAllTaskPriority();
		}
		foreach (Monster monsterActive in Monster.m_sMonsterActiveList)
		{
			monsterActive.m_oCharaterAI.StopSubTask(type);
		}
	}

	/// <summary>
	/// NO_PRIORITY means the type is not listed under the given group.
	/// </summary>
	public SubTaskPriority GetSubTaskPriority(Type TaskTypeName, TaskGroupType eTaskGroupType)
	{
		InitList();
		foreach (TaskTypePriority oTypePriority in m_oTaskGroupTypeTaskType[eTaskGroupType])
		{
			if (TaskTypeName == oTypePriority.m_oType)
			{
				return oTypePriority.m_eSubPriority;
			}
		}
		return SubTaskPriority.NO_PRIORITY;
	}

	/// <summary>
	/// Returns the live list, not a copy, so changes made by the caller alter the ranking directly.
	/// </summary>
	public List<TaskGroupType> GetTaskGroupTypeListInPriorityOrder()
	{
		return m_oTaskGroupInPriorityOrder;
	}

	/// <summary>
	/// Stores the group order and one record per task type (group, type, sub-priority), walking
	/// groups 14 down to 0; JObject.Add throws if oData already holds TaskSubPriority.
	/// </summary>
	public void AddData(JObject oData)
	{
		oData["m_oTaskGroupInPriorityOrderList"] = JToken.FromObject(m_oTaskGroupInPriorityOrder);
		JArray jArray = new JArray();
		oData.Add("TaskSubPriority", jArray);
		for (int iGroup = 14; iGroup >= 0; iGroup--)
		{
			foreach (TaskTypePriority oTypePriority in m_oTaskGroupTypeTaskType[(TaskGroupType)iGroup])
			{
				JObject oSubPriorityData = new JObject();
				oSubPriorityData["TaskGroupType"] = JToken.FromObject((TaskGroupType)iGroup);
				oSubPriorityData["m_oType"] = JToken.FromObject(oTypePriority.m_oType);
				oSubPriorityData["m_eSubPriority"] = JToken.FromObject(oTypePriority.m_eSubPriority);
				jArray.Add(oSubPriorityData);
			}
		}
	}

	public void GetData(JObject oData)
	{
		JObjectExt.GetDataVerif(oData, "m_oTaskGroupInPriorityOrderList", ref m_oTaskGroupInPriorityOrder);
		// A shorter saved order is padded by inserting groups numbered Count to 14 at the front,
		// one by one: a 13-entry list gets 13 then 14 inserted at 0, leaving 14 first and 13
		// second.
		if (m_oTaskGroupInPriorityOrder.Count < m_icNbTaskGroup)
		{
			for (int i = m_oTaskGroupInPriorityOrder.Count; i < m_icNbTaskGroup; i++)
			{
				m_oTaskGroupInPriorityOrder.Insert(0, (TaskGroupType)i);
			}
		}
		// Saves from version 3 or earlier get SLEEP and FEED moved to the end, as in the default
		// order.
		if (MapSaveLoad.m_oVersionLoading <= 3f)
		{
			AddSeleepFeeAtTopPriority();
		}
		// The dictionaries must exist before sub-priorities are applied, because
		// SetSubTaskPriority indexes them.
		InitList();
		JToken value;
		// Without saved sub-priorities, the defaults from InitList stay.
		if (!oData.TryGetValue("TaskSubPriority", out value))
		{
			return;
		}
		JArray jArray = value as JArray;
		for (int j = 0; j < jArray.Count; j++)
		{
			JObject oSubPriorityData = jArray[j] as JObject;
			TaskGroupType eType = TaskGroupType.NO_GROUP;
			JObjectExt.GetDataVerif(oSubPriorityData, "TaskGroupType", ref eType);
			Type inType = null;
			JObjectExt.GetDataVerif(oSubPriorityData, "m_oType", ref inType);
			// A missing priority field falls back to NORMAL; records without a group or a type are
			// skipped below.
			SubTaskPriority iSPriority = SubTaskPriority.NORMAL;
			JObjectExt.GetDataVerif(oSubPriorityData, "m_eSubPriority", ref iSPriority);
			if (eType != TaskGroupType.NO_GROUP && inType != null)
			{
				// Each record goes through SetSubTaskPriority, so every record triggers a refresh
				// of all monsters.
				SetSubTaskPriority(inType, eType, iSPriority);
			}
		}
	}

	public void AfterLoad()
	{
		// Makes every monster pick up the restored order and sub-priorities once loading is done.
		InitList();
		foreach (Monster monster in Monster.m_sMonsterList)
		{
			monster.m_oCharaterAI.RefreshAllTaskPriority();
		}
	}
}
