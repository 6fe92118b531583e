using System.Collections.Generic;

/// <summary>
/// One advert of AdvertisementBase: what it costs in letters, newspapers and spam, the victims it
/// brings (count and kind, group by group), how the crowd behaves, and its texts.
/// </summary>
[System.Serializable]
public class AdvertisementRow
{
    public int _Letter;
    public int _Journal;
    public int _Spam;
    public List<Pair<int, VictimReplaceType>> _VictimReplaceType = new List<Pair<int, VictimReplaceType>>();
    public int _NbVirgin;
    public int _NbBehaveRunAway;
    public int _NbBehaveFightBack;
    public LocalizeEnum _Title;
    public LocalizeEnum _Description;
    public LocalizeEnum _DescriptionVitcim;

    public AdvertisementRow(int Letter,
        int Journal,
        int Spam,
        List<Pair<int, VictimReplaceType>> VictimReplaceType,
        int NbVirgin,
        int NbBehaveRunAway,
        int NbBehaveFightBack,
        LocalizeEnum Title,
        LocalizeEnum Description,
        LocalizeEnum DescriptionVitcim)
    {
        _Letter = Letter;
        _Journal = Journal;
        _Spam = Spam;
        _VictimReplaceType = VictimReplaceType;
        _NbVirgin = NbVirgin;
        _NbBehaveRunAway = NbBehaveRunAway;
        _NbBehaveFightBack = NbBehaveFightBack;
        _Title = Title;
        _Description = Description;
        _DescriptionVitcim = DescriptionVitcim;
    }
}
