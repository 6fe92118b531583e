/*
 * Bundles several effects into one. After its own success check, it forwards each character,
 * map-object or tile hit to every child in list order, and each child still runs its own checks.
 * Attack type and attacker strength/dexterity are pushed down to the children, so strength-scaled
 * children such as hit effects use the bundle's values. Descriptions nest the children two spaces
 * deeper, effect types are merged with bitwise OR, and usefulness is the children's average.
 * Children are saved with their full type name so loading can recreate each one by reflection.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Multi : EffectOn
{
    /// <summary>
    /// Child effects, applied in list order.
    /// </summary>
    public List<EffectOn> m_oEffectOn_List = new List<EffectOn>();

    public EffectOn_Multi()
    {

    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {

        // on verifie que lon a bien touche la cible
        if (SuccessfulOnCharacter(oCharacter))
        {
            //Result effects apply on character
            foreach (var effect in m_oEffectOn_List)
            {
                effect.EffectOnCharacter(oEffectSource, oCharacter);
            }
        }
    }

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {
        // on verifie que lon a bien touche la cible
        if (SuccessfulDefault(oObjectOnMap))
        {   
            //Result effects apply on character 
            foreach (var effect in m_oEffectOn_List)
            {   
                effect.EffectOnObjectOnMap(oEffectSource, oObjectOnMap);
            }
        }    
    }

    public override void EffectOnTile(GameObject oEffectSource, Vector3 vPosition)
    {
        // on verifie que lon a bien touche la cible
        if (SuccessfulDefault(vPosition))
        {
            //Result effects apply on character 
            foreach (var effect in m_oEffectOn_List)
            {
                effect.EffectOnTile(oEffectSource, vPosition);
            }
        }
    }

    public void Clear()
    {
        m_oEffectOn_List.Clear();
    }

    public override void SetAttackType(AttackType eAttackType)
    {
        foreach (var effect in m_oEffectOn_List)
        {
            effect.SetAttackType(eAttackType);
        }

        // Children are updated first, then the bundle's own value.
        m_eAttackType = eAttackType;
    }

    public override AttackType GetAttackType()
    {
        return m_eAttackType;
    }

    public override void SetAttackerAttribut(int iStrength, int iDexterity)
    {
        // Stored on the bundle as well as on each child, so both stay consistent.
        m_fAttackerStrength = iStrength;
        m_fAttackerDexterity = iDexterity;

        foreach (var effect in m_oEffectOn_List)
        {
            effect.SetAttackerAttribut(iStrength, iDexterity);
        }
    }
    
    public override string GetDescription(int iIdentation)
    {
        StringBuilder sbDescription = new StringBuilder();

        sbDescription.Append(base.GetDescription(iIdentation));

        // Each nesting level adds two spaces, so a bundle inside a bundle indents its children by
        // four.
        iIdentation += 2;
        foreach (var effect in m_oEffectOn_List)
        {
            sbDescription.Append(effect.GetDescription(iIdentation));
        }
        
        return sbDescription.ToString();
    }

    public override EffectType GetEffectType()
    {
        EffectType eEffectType = EffectType.NO_TYPE;

        foreach (var effect in m_oEffectOn_List)
        {
            // Example: an ATTACK child and a WOUND child give ATTACK | WOUND.
            eEffectType |= effect.GetEffectType();
        }        

        return eEffectType;
    }

    public override bool IsAgressif()
    {
        foreach (var effect in m_oEffectOn_List)
        {
            // Stops at the first aggressive child.
            if (effect.IsAgressif())
            {
                return true;
            }
        }

        return false;
    }

    public override float Usefullness(Character oCharacter)
    {
        float fUsefullness = 0f;

        foreach (var effect in m_oEffectOn_List)
        {
            fUsefullness += effect.Usefullness(oCharacter);
        }
       
        // Plain mean: children scoring 1 and 0.5 give 0.75.
        return fUsefullness / m_oEffectOn_List.Count;
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		JArray EffectOnList = new JArray();
		oData.Add("EffectOnList", EffectOnList);

		for (int i = 0; i < m_oEffectOn_List.Count; ++i)
		{
			JObject EffectOn = new JObject();
			// The full type name is written so GetData can instantiate the same class.
			EffectOn["EffectOnName"] = m_oEffectOn_List[i].GetType().FullName;
			JObject data2 = new JObject();
			EffectOn.Add("EffectOn", data2);
			m_oEffectOn_List[i].AddData(data2);

			EffectOnList.Add(EffectOn);
		}
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		JToken oValue;
		if (oData.TryGetValue("EffectOnList", out oValue))
		{
			JArray EffectOnList = oValue as JArray;
			// The list is replaced only when the key exists; otherwise the current children are
			// kept.
			m_oEffectOn_List = new List<EffectOn>();
			for (int i = 0; i < EffectOnList.Count; ++i)
			{
				JObject EffectOn = EffectOnList[i] as JObject;

				string sTypeReflection = null;
				EffectOn.GetDataVerif("EffectOnName", ref sTypeReflection);

				// Each child is created from its stored name, then loaded from its nested
				// "EffectOn" object.
				global::EffectOn newEffect = MonoExt.GetInstanceFromTypeName<global::EffectOn>(sTypeReflection);
				newEffect.GetData(EffectOn["EffectOn"] as JObject);

				m_oEffectOn_List.Add(newEffect);
			}
		}
	}
}
