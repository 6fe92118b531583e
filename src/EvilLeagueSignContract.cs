/*
 * Contract signing office where two buttons move the sequence to steps 1 and 2.
 */
using UnityEngine;

public class EvilLeagueSignContract : EvilOffice
{
    public void OnOkTakeContract()
	{
        SetSequence(1);
	}

	public void OnTakeContract()
	{
		SetSequence(2);
	}
}
