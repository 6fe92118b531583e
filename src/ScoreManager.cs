using UnityEngine;

/// <summary>
/// One of the managers on the Managers object (Managers.GetAllRef asserts it is there). Nothing
/// reads a score from it.
/// </summary>
public class ScoreManager : Manager
{
}
