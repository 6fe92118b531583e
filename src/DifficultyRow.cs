/*
 * Holds five modifiers for one difficulty: an integer loyalty value and four floats. The
 * constructor takes them in the same order as the fields are declared. In DifficultyBase only
 * NORMAL sets _CorpsFoodModif, to 0.3.
 */
using UnityEngine;

[System.Serializable]
public class DifficultyRow
{
    #region Public properties
    public int _LoyaltyModif;
    public float _BadEventDifficultyIncrease;
    public float _HunterAttackEventDeltaDay;
    public float _BadEventDeltaDay;
    public float _CorpsFoodModif;
    #endregion

    #region Constructor
    public DifficultyRow(int LoyaltyModif,  float BadEventDifficultyIncrease, float HunterAttackEventDeltaDay,  float BadEventDeltaDay, float CorpsFoodModif)
    {
        this._LoyaltyModif = LoyaltyModif;
        this._BadEventDifficultyIncrease = BadEventDifficultyIncrease;
        this._HunterAttackEventDeltaDay = HunterAttackEventDeltaDay;
        this._BadEventDeltaDay = BadEventDeltaDay;
        this._CorpsFoodModif = CorpsFoodModif;
    }
    #endregion
}
