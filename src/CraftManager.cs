/*
 * Builds the craft recipe tables once from the item and crafter databases. Each item gets a recipe
 * that produces the item itself. That recipe needs a craft time plus every field of the item row
 * whose name, minus its first character, parses as an ObjectOnMapType and holds a nonzero int. A
 * second pass maps each crafter to an array of its items' recipes and maps each item back to its
 * crafter. Start calls Init, and later calls do nothing because of m_bInit.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public class CraftManager : Singleton<CraftManager>
{
    private bool m_bInit = false;

    public Dictionary<ObjectOnMapType, CraftReceipe> m_oObjectReceipe = new Dictionary<ObjectOnMapType, CraftReceipe>();
    public Dictionary<ObjectOnMapType, CraftReceipe[]> m_oCrafterReceipeList = new Dictionary<ObjectOnMapType, CraftReceipe[]>();

    /// <summary>
    /// Keyed by item. Dictionary.Add throws on a duplicate key, so an item may appear in only one
    /// crafter's _ItemsCraft list.
    /// </summary>
    public Dictionary<ObjectOnMapType, ObjectOnMapType> m_oCrafterOfObject = new Dictionary<ObjectOnMapType, ObjectOnMapType>();

    public void Start()
    {
        Init();
    }

    public void Init()
    {
        if (!m_bInit)
        {
            m_bInit = true;
            m_oObjectReceipe.Clear();

            foreach (System.Collections.Generic.KeyValuePair<ObjectOnMapType, ItemsDataRow> oRow in ItemsDataBase.Instance.Rows)
            {
                CraftReceipe oReceipe = new CraftReceipe();
                m_oObjectReceipe.Add(oRow.Key, oReceipe);

                oReceipe.m_fCraftNeed = new CraftList();
                oReceipe.m_fCraftProduce = new CraftList();

                oReceipe.m_fCraftProduce.Add(oRow.Key, oRow.Value._CraftQuantityProduce);
                oReceipe.m_fCraftNeed.m_fTimeInHour = oRow.Value._TimeInHour;

                // The pattern "*" matches every public member, so methods and properties are also
                // visited; the Enum.Parse step below filters them by name.
                MemberInfo[] oFields = oRow.Value.GetType().GetMember("*");

                foreach (MemberInfo oInfo in oFields)
                {

                    string oInfoName = oInfo.Name.ToString();
                    // Drops the first character, so a field named _X is tested as the enum name X,
                    // ignoring case.
                    oInfoName = oInfoName.Substring(1, oInfo.Name.Length - 1);
                    object oItemHoldType = null;

                    try
                    {
                        oItemHoldType = System.Enum.Parse(typeof(ObjectOnMapType), oInfoName, true);
                    }
                    catch (Exception)
                    {

                    }

                    if (oItemHoldType != null)
                    {
                        FieldInfo oFieldInfo = oInfo as FieldInfo;
                        int iValue = (int)oFieldInfo.GetValue(oRow.Value);
                        // Zero amounts are left out, so a recipe only lists the items it really
                        // needs.
                        if (iValue != 0)
                        {
                            oReceipe.m_fCraftNeed.Add((ObjectOnMapType)oItemHoldType, iValue);

                        }

                    }
                }

            }

            m_oCrafterReceipeList.Clear();

            foreach (System.Collections.Generic.KeyValuePair<ObjectOnMapType, CrafterDataRow> oCrafterRow in CrafterDataBase.Instance.Rows)
            {
                CraftReceipe[] oReceipeArray = new CraftReceipe[oCrafterRow.Value._ItemsCraft.Count];

                for (int i = 0; i < oCrafterRow.Value._ItemsCraft.Count; i++)
                {
                    // Every item a crafter lists must have an ItemsDataRow, or this lookup throws.
                    oReceipeArray[i] = m_oObjectReceipe[oCrafterRow.Value._ItemsCraft[i]];
                    m_oCrafterOfObject.Add(oCrafterRow.Value._ItemsCraft[i], oCrafterRow.Key);
                }
                m_oCrafterReceipeList.Add(oCrafterRow.Key, oReceipeArray);
            }
        }
    }
}
