/*
 * Names the interface buttons, task groups, craft entries and map objects that help can highlight,
 * with NO_HIGHLIGHT meaning none.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public enum HelpHighlightType
{
    /// <summary>
    /// Being first, NO_HIGHLIGHT has value 0 and is the default for an unset field of this type.
    /// </summary>
    NO_HIGHLIGHT,
    /// <summary>
    /// The trailing numbers match the implicit values, so inserting or reordering an entry shifts
    /// every value after it.
    /// </summary>
    HELP_BUTTON,                        // 1
    HARVEST_RESOURCE_BUTTON,            // 2
    CHOP_TREE_BUTTON,                   // 3
    TASK_MANAGER_BUTTON,                // 4
    TASK_ITEM_GROUP_CHOP_WOOD_ITEM_BUTTON,  // 5
    CONSTRUCTION_BUTTON,                // 6
    CONSTRUCTION_FLOOR_BUTTON,          // 7
    FURNITURE_BUTTON,                   // 8
    FURNITURE_WORKSHOP_BUTTON,          // 9
    OBJECTONMAP_BENCH,                  // 10
    FURNITURE_LETTER_DESK,              // 11
    OBJECTONMAP_LETTER_DESK,            // 12
    CRAFT_LETTER,                       // 13
    CRAFT_LETTER_DESK,                  // 14
    CONSTRUCTION_DOOR_BUTTON,           // 15
    CONSTRUCTION_WALL_BUTTON,           // 16
    TASK_ITEM_GROUP_BUILD,              // 17
    TASK_ITEM_GROUP_FACTORY,            // 18
    TASK_ITEM_GROUP_COMMUNICATION,      // 19
    CONSTRUCTION_ROOM_BUTTON,           // 20
    CONSTRUCTION_COMMUNICATION_BUTTON,  // 21
    RANK_MENU,                          // 22
    /// <summary>
    /// ADVERTISEMENT is 23; appending after it leaves the earlier values unchanged.
    /// </summary>
    ADVERTISEMENT                       // 23
}
