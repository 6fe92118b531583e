/*
 * Monster subtype that adds nothing beyond an empty constructor.
 */
using UnityEngine;

public class Werewolf : Monster
{
    public Werewolf()
    {
    }
}
