/*
 * Bundles event-scheduling settings: two single floats and five lists of GameEventType and float
 * pairs. The constructor stores each list as given, without copying it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class GameEventConfigRow
{
    #region Public properties
    public float _ProbabilityNothingHappen;
    public float _EventFireFrequency;
    /// <summary>
    /// These lists may hold any number of pairs, and nothing in this class checks for repeated
    /// event types.
    /// </summary>
    public  List<Pair<GameEventType, float>> _DayMin = new List<Pair<GameEventType, float>>();
    public List<Pair<GameEventType, float>> _DeltaTimeMinDay = new List<Pair<GameEventType, float>>();
    public List<Pair<GameEventType, float>> _DifficultyStart = new List<Pair<GameEventType, float>>();
    public List<Pair<GameEventType, float>> _DifficultyIncreasePerDay = new List<Pair<GameEventType, float>>();
    public List<Pair<GameEventType, float>> _ProbabilityOfType = new List<Pair<GameEventType, float>>();
    #endregion

    #region Constructor
    /// <summary>
    /// Parameter order differs from field order. ProbabilityNothingHappen comes fifth, after the
    /// four per-type lists, and EventFireFrequency comes last, after ProbabilityOfType. Callers
    /// passing arguments by position must follow this signature, not the field order.
    /// </summary>
    public GameEventConfigRow(List<Pair<GameEventType, float>> DayMin, List<Pair<GameEventType, float>> DeltaTimeMinDay, List<Pair<GameEventType, float>> DifficultyStart, List<Pair<GameEventType, float>> DifficultyIncreasePerDay,
        float ProbabilityNothingHappen, List<Pair<GameEventType, float>> ProbabilityOfType,
        float EventFireFrequency)
    {
        this._DayMin = DayMin;
        this._DeltaTimeMinDay = DeltaTimeMinDay;
        this._DifficultyStart = DifficultyStart;
        this._DifficultyIncreasePerDay = DifficultyIncreasePerDay;
        this._ProbabilityNothingHappen = ProbabilityNothingHappen;
        this._ProbabilityOfType = ProbabilityOfType;
        this._EventFireFrequency = EventFireFrequency;

    }
    #endregion
}
