//The lowest priority = 0 ; the action is not planned but done instantly (mood change by example)
//The highest priority = 9999999 : too high danger; fleeing
//The normal priority range is 0-200 (at the moment)
//If their is two task do at the same time (growling actions for example) we will sum the two priorities



public class TaskPriority
{
	public const float F_DEFAULT_PRIORITY                     = 0.0f;
	public const float F_MAX_DYNAMIC_PRIORITY                 = 100f;
	public const float F_MAX_BASIC_NEED_PRIORITY              = 110f;
	public const float F_DYNAMIC_ABOVE_BASIC_NEEDS_PRIORITY   = 120.0f;
	public const float F_MISSION_DEFAULT_PRIORITY             = 150f;
	public const float F_FOLLOW_GROUP_DEFAULT_PRIORITY        = 160f;
	public const float F_ORDER_DEFAULT_PRIORITY               = 200f;

	/// <summary>
	/// Event priorities from 300 sit above orders at 200, so events come before any planned task.
	/// </summary>
	public const float F_EVENT_DEFAULT_PRIORITY               = 300.0f;
	public const float F_EVENT_BE_GRABBED                     = 310f;
	public const float F_EVENT_INCAPACITATE                   = 320f;
	public const float F_EVENT_MOVE_BY_OTHER                  = 350f;

	public const float F_DEFAULT_DYNAMIC_INCREASE             = 0.1f;
	public const float F_HIGH_PRIORITY_DYNAMIC_INCREASE       = 0.3f;
}
