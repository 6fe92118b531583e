/*
 * Singleton that initializes the I2 localization system on wake, after the base singleton setup.
 */
using UnityEngine;
using I2.Loc;

public class LocInit : Singleton<LocInit> {

	public override void Awake()
	{
		base.Awake();
		LocalizationManager.InitializeIfNeeded();
	}
}
