using UnityEngine;
using Newtonsoft.Json.Linq;

public class ObjectOnMapEnvironnement : ObjectOnMap
{
    public override void OnEnable()
    {
        base.OnEnable();

        // A random sprite index is picked on every enable; GetData replaces it with the saved one
        // when present.
        iSpriteID = Random.Range(0, m_oSprite_ToID.Length);
        
        m_oTreeSprite.SetSprite(m_oSprite_ToID[iSpriteID]);
    }

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);
        GetComponentInChildren<SpriteDepth>().UpdateDepthDefault();
    }
    #region dump
    /// <summary>
    /// Fill data about the object we want to save in dump
    /// </summary>
    /// <param name="oData">The json Dictionary that will be use to create the dump file</param>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["Sprite_ToID"] = iSpriteID;
    }

    /// <summary>
    /// Get Value fromm dump and set them to the gameObject
    /// </summary>
    /// <param name="oData">The json Dictionary that will be use to create the dump file</param>
    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        JToken iBuffer;
        // Older saves may lack the key, and then the random pick stays. The loaded index is
        // applied to the sprite here.
        if (oData.TryGetValue("Sprite_ToID", out iBuffer))
        {
            iSpriteID = iBuffer.ToObject<int>();
            m_oTreeSprite.SetSprite(m_oSprite_ToID[iSpriteID]);
        }
    }
    #endregion

    public tk2dSprite m_oTreeSprite;
    /// <summary>   The sprite id for tk2D Animation   </summary>
    public int[] m_oSprite_ToID;
    protected int iSpriteID;
}
