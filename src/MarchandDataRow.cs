// This file is the data row for Marchand.

using System.Collections.Generic;

/// <summary>
/// Serializable lets serializers such as Unity's store and restore a row's public fields.
/// </summary>
[System.Serializable]
public class MarchandDataRow
{
    public float _ByingDefaultPercentage;
    public float _BuyingLikedItemPercentage;
    public List<ObjectOnMapType> _ItemPrefered = new List<ObjectOnMapType>();  // this is what the marchand prefer to buy too 
    public List<ItemCategory> _ItemBuyCategory = new List<ItemCategory>();  // this is what the marchand buy the most 
    public List<Pair<int, ObjectOnMapType>> _ItemSelling = new List<Pair<int, ObjectOnMapType>>();
    /// <summary>
    /// May hold null entries, as the monster merchant's list does, so readers must check each
    /// element.
    /// </summary>
    public List<Pair<int, ObjectOnMapType>> _RareItemSelling = new List<Pair<int, ObjectOnMapType>>();
    public int _NbRareItem;
    public int _NbMonster;
    public List<CharacterType> _Monster = new List<CharacterType>();
    public List<CharacterType> _VictimSold = new List<CharacterType>();

    /// <summary>
    /// Stores each list argument by reference and does not copy it, so the row and the code that
    /// built it share one list. A null argument overwrites the empty list from the field
    /// initializer and leaves that field null.
    /// </summary>
    public MarchandDataRow(float ByingDefaultPercentage, float BuyingLikedItemPercentage, List<ObjectOnMapType> ItemPrefered, List<ItemCategory> ItemBuyCategory, List<Pair<int, ObjectOnMapType>> ItemSelling, List<Pair<int, ObjectOnMapType>> RareItemSelling, int NbRareItem, int NbMonster, List<CharacterType> Monster, List<CharacterType> VictimSold)
    {
        _ByingDefaultPercentage = ByingDefaultPercentage;
        _BuyingLikedItemPercentage = BuyingLikedItemPercentage;
        _ItemPrefered = ItemPrefered;
        _ItemBuyCategory = ItemBuyCategory;
        _ItemSelling = ItemSelling;
        _RareItemSelling = RareItemSelling;
        _NbRareItem = NbRareItem;
        _NbMonster = NbMonster;
        _Monster = Monster;
        _VictimSold = VictimSold;
    }
}
