/*
 * A character info panel that, after its own setup, passes the same character on to the
 * GaugeCharacter component on its GameObject.
 */
#region

using UnityEngine;

#endregion

public class GaugeInfo : CharacterInfo {
    public override void SetCharacter(Character oCharacter) {
        base.SetCharacter(oCharacter);
        GetComponent<GaugeCharacter>().SetCharacter(oCharacter);
    }
}
