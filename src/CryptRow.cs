/*
 * Bundles the crypt's tuning values: default monster types, upgrade costs and their increases, and
 * job-offer prices and result lists. The constructor takes all twelve values by position and
 * stores the list references without copying them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CryptRow
{
    #region Public properties
    public List<CharacterType> _DefaultMonster = new List<CharacterType>();
    public float _FirstCryptLevel_Evilum_Cost;
    public float _CryptLevel_Evilium_Cost_Increase;
    /// <summary>
    /// The only scalar int among these fields; CryptBase passes 500.
    /// </summary>
    public int _FirstTeamSlot_Evilum_Cost;
    public float _CryptTeamSlot_Evilium_Cost_Increase;
    public float _Job_Offer_Result_In_Days;
    public List<float> _Job_Offer_Price = new List<float>();

    public float _Job_ChooseCharacter_Price_Increase;
    /// <summary>
    /// In CryptBase this list starts with 0, as do the fight level and task bonus lists.
    /// </summary>
    public List<float> _Job_Ad_Size_PriceIncrease = new List<float>();
    public List<int> _Figh_Level_Job_Offer = new List<int>();
    public List<int> _Task_Bonus_Job_Offer = new List<int>();
    public List<int> _NbApplicant_Job_Offer = new List<int>();
    #endregion

    #region Constructor
    /// <summary>
    /// The arguments are positional and easy to misorder. In CryptBase, 100 goes to the first crypt
    /// level cost and 500 to the first team slot cost. The three-entry lists then follow in
    /// declared order, from Job_Offer_Price {200, 1000, 5000} to NbApplicant_Job_Offer {2, 3, 4}.
    /// </summary>
    public CryptRow(List<CharacterType> DefaultMonster,  float  FirstCryptLevel_Evilum_Cost,  float CryptLevel_Evilium_Cost_Increase,  int FirstTeamSlot_Evilum_Cost, float CryptTeamSlot_Evilium_Cost_Increase,  
                    float Job_Offer_Result_In_Days ,List<float> Job_Offer_Price ,float Job_ChooseCharacter_Price_Increase,
                    List<float>Job_Ad_Size_PriceIncrease,
                    List<int>Figh_Level_Job_Offer,List<int>Task_Bonus_Job_Offer,List<int>NbApplicant_Job_Offer )
    {
        this._DefaultMonster = DefaultMonster;
        this._FirstCryptLevel_Evilum_Cost = FirstCryptLevel_Evilum_Cost;
        this._CryptLevel_Evilium_Cost_Increase = CryptLevel_Evilium_Cost_Increase;
        this._FirstTeamSlot_Evilum_Cost = FirstTeamSlot_Evilum_Cost;
        this._CryptTeamSlot_Evilium_Cost_Increase = CryptTeamSlot_Evilium_Cost_Increase;

        this._Job_Offer_Result_In_Days = Job_Offer_Result_In_Days;
        this._Job_Offer_Price = Job_Offer_Price;

        this._Job_ChooseCharacter_Price_Increase = Job_ChooseCharacter_Price_Increase;
        this._Job_Ad_Size_PriceIncrease = Job_Ad_Size_PriceIncrease;
        this._Figh_Level_Job_Offer = Figh_Level_Job_Offer;
        this._Task_Bonus_Job_Offer = Task_Bonus_Job_Offer;
        this._NbApplicant_Job_Offer = NbApplicant_Job_Offer;

    }
    #endregion
}
