// This file is the data base for all the MonsterEvent.
using System.Collections.Generic;

/// <summary>
/// Contient la database pour les event de monstre 
/// </summary>
[System.Serializable]
public class MoodDataBaseRow
{
    /// <summary>
    /// The lists _MoodEventStop, _MoodEffect, _DurationDay and _Description are read side by side.
    /// Keep them the same length and in the same order.
    /// </summary>
    public List<MoodEventType> _MoodEventStop = new List<MoodEventType>();//The mood on the monster we want to know
    public List<float> _MoodEffect = new List<float>();
    /// <summary>
    /// _Stack and _StackMultiplier are stored as given. Nothing in this class limits or applies
    /// them.
    /// </summary>
    public int _Stack;
    public float _StackMultiplier;
    /// <summary>
    /// Duration is given in days as a float, so part-day values such as 0.5 are allowed.
    /// </summary>
    public List<float> _DurationDay = new List<float>();
    public List<LocalizeEnum> _Description= new List<LocalizeEnum>();

    public MoodDataBaseRow(List<MoodEventType> MoodEventStop,
        List<float> MoodEffect,
        int Stack,
        float StackMultiplier,
        List<float> DurationDay,
        List<LocalizeEnum> Description)
    {
        _MoodEventStop = MoodEventStop;
        _MoodEffect = MoodEffect;
        _Stack = Stack;
        _StackMultiplier = StackMultiplier;
        _DurationDay = DurationDay;
        _Description = Description;
    }
}
