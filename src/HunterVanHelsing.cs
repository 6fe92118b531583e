/*
 * Hunter subclass that adds nothing of its own.
 */
using UnityEngine;

public class HunterVanHelsing : Hunter
{
}
