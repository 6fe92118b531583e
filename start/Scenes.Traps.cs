using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The range of the circular zones of the traps' and the grid's objects (what a detector, a
	/// turret, a tesla coil, an alarm, a jammer, a lightning rod or a detecting switch watches),
	/// in cells (chosen: the scene gave each its own).
	/// </summary>
	public const float F_TRAP_ZONE_RANGE_CELLS = 5f;

	/// <summary>
	/// The turning walls, which lure victims in front of them and turn them to the other side
	/// (their sprite plays its turn); the trap table tells them apart (who they lure, how many at
	/// once).
	/// </summary>
	static readonly ObjectOnMapType[] S_ROTATING_TRAPS =
	{
		ObjectOnMapType.TRAP_ROTATING, ObjectOnMapType.TRAP_ROTATING_VIRGIN, ObjectOnMapType.TRAP_ROTATING_BANKER, ObjectOnMapType.TRAP_ROTATING_3,
	};

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The traps and the objects of the energy grid beyond the economy's (Scenes.Economy): the
	/// trap walls and the floor trap (their settings from the trap table, TrapsBase), the turret
	/// and the projectile it fires, the detectors, the spider attractor, the advertising panel,
	/// the spam computer, and the powered objects (their power from the electricity table,
	/// ElectricityDataBase): big battery, treadmill, lightning rod, evil finger, alarm, tesla coil,
	/// laser, jammer, moving plate, electric door and the switch that detects characters.
	/// </summary>
	static void BuildTrapsPrefabs(GameObject oRoot)
	{
		GUIProvider oGUIProvider = oRoot.GetComponentInChildren<GUIProvider>(true);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.TRAP_START, NewWidgets(NewPrefab<ProgressionGUI>("TrapStart")).gameObject);
		// A victim a trap lures counts down over its head the time it stays there.
		GameObject[] oCharacterGUIPrefabs = oRoot.GetComponentInChildren<CharacterGUI>(true).m_oPoolGUI.m_oPrefabList;
		if (oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.MISSION_TIME] == null)
		{
			oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.MISSION_TIME] = NewWidgets(NewPrefab<TimeCountDown>("MissionTime")).gameObject;
		}

		foreach (ObjectOnMapType eType in S_ROTATING_TRAPS)
		{
			ObjectOnMapWall oWall = NewTrapPrefab<ObjectOnMapWall, ObjectOnMapFuncTrapWallRotating>(oRoot, eType);
			oWall.m_eWallType = WallType.ROTATING_TRAP;
			oWall.GetComponentInChildren<tk2dSprite>(true).gameObject.AddComponent<tk2dSpriteAnimator>();
			oWall.gameObject.AddComponent<ObjectOnMapFuncWorkingPoint>();
			oWall.gameObject.AddComponent<ObjectOnMapFuncRoomTriggerAttract>();
		}
		NewTrapPrefab<ObjectOnMapWall, ObjectOnMapFuncTrapWallPushing>(oRoot, ObjectOnMapType.TRAP_PUSHING);
		NewTrapPrefab<ObjectOnMapWall, ObjectOnMapFuncTrapWall>(oRoot, ObjectOnMapType.TRAPS_SAW);
		NewTrapPrefab<ObjectOnMapWall, ObjectOnMapFuncTrapWall>(oRoot, ObjectOnMapType.TRAPS_POISON);
		NewTrapPrefab<ObjectOnMapWall, ObjectOnMapFuncTrapWallProjectile>(oRoot, ObjectOnMapType.TRAPS_COCOON);
		NewTrapPrefab<ObjectOnMapBuildOnFloor, ObjectOnMapFuncTrapFloor>(oRoot, ObjectOnMapType.TRAPS_SPIKE).m_bCanWalkOnIt = true;

		// The turret spits the stones it is refilled with (the trap table's refill) at the
		// closest enemy in its zone, its head turned one of eight ways.
		ObjectOnMapTurretProjectile oTurret = NewZonePrefab<ObjectOnMapTurretProjectile>(oRoot, ObjectOnMapType.TURRET_SKELETON);
		ObjectOnMapFuncRefill oRefill = oTurret.gameObject.AddComponent<ObjectOnMapFuncRefill>();
		oRefill.m_iQuantityFull = TrapsBase.Instance.Rows[ObjectOnMapType.TURRET_SKELETON]._RefillWithResourceQuantity;
		oRefill.m_oTypeReload = TrapsBase.Instance.Rows[ObjectOnMapType.TURRET_SKELETON]._RefillWithResourceType;
		AddEnergy<ObjectOnMapFuncEnergyConsume>(oTurret);
		oTurret.m_oHeadOrientationList = new GameObject[8];
		for (int i = 0; i < oTurret.m_oHeadOrientationList.Length; ++i)
		{
			oTurret.m_oHeadOrientationList[i] = NewHidden("Head" + i, oTurret.gameObject);
		}
		NewWidgets(oTurret);
		NewProjectilePrefab<ProjectileWeapon>(oRoot, ObjectOnMapType.PROJECTILE_WEAPON).m_oRessourceSprite = NewSprite(ObjectOnMapPrefab(oRoot, ObjectOnMapType.PROJECTILE_WEAPON));

		NewZonePrefab<ObjectOnMapDetectionTower>(oRoot, ObjectOnMapType.DETECTOR_SIMPLE);
		NewZonePrefab<ObjectOnMapDetectionTower>(oRoot, ObjectOnMapType.DETECTOR_ADVANCED).m_bdetectvirgin = true;

		// The spider attractor calls the big spiders near it (the small ones when none), which
		// come and attack it (chosen: its range, the range it provokes them at, the hours between
		// two calls).
		ObjectOnMapFurniture oAttractor = NewBuildPrefab<ObjectOnMapFurniture>(oRoot, ObjectOnMapType.SPIDER_ATTRACTOR);
		oAttractor.GetComponentInChildren<tk2dSprite>(true).gameObject.AddComponent<Squeesh>().enabled = false;
		ObjectOnMapFuncCharacterAttractor oCharacterAttractor = NewWidgets(oAttractor.gameObject.AddComponent<ObjectOnMapFuncCharacterAttractor>());
		oCharacterAttractor.m_eMainAttractedType = CharacterType.SPIDER_BIG;
		oCharacterAttractor.m_eAlternativeAttractedType = CharacterType.SPIDER_SMALL;
		oCharacterAttractor.m_bWillAttackAttractor = true;
		oCharacterAttractor.m_fRangeToAttract = 2f * F_TRAP_ZONE_RANGE_CELLS * F_CELL_SIZE;
		oCharacterAttractor.m_fRangeToForceAttacking = 2f * F_CELL_SIZE;
		oCharacterAttractor.m_fHoursBeforeNextCalling = 6f;

		// The advertising panel lures the victims passing around it into the mansion until it has
		// worn out (chosen: two looks, new and worn).
		ObjectOnMapAdvertisingPanel oPanel = NewBuildPrefab<ObjectOnMapAdvertisingPanel>(oRoot, ObjectOnMapType.ADVERTISING_PANEL);
		oPanel.m_oSprite = oPanel.GetComponent<ObjectOnMapFuncSpriteBuild>();
		oPanel.m_oStateSpriteId = new int[2];
		oPanel.gameObject.AddComponent<ObjectOnMapFuncSquareZoneTrigger>();

		AddEnergy<ObjectOnMapFuncEnergyConsume>(NewCrafterPrefab<ObjectOnMapComputer>(oRoot, ObjectOnMapType.SPAM_COMPUTER));

		BuildElectricityPrefabs(oRoot);
	}

	/// <summary>
	/// The cell in front of a trap wall for each way it faces (ObjectOnMapFuncGridRotate.Angle's
	/// order: front, left, back, right), in cells right and up from its own.
	/// </summary>
	static readonly Vector2[] S_FACING_CELLS = { new Vector2(0f, -1f), new Vector2(-1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 0f) };

	/// <summary>
	/// A trap of eType: the building T (a wall the trap is set in, which turns, or a floor it is
	/// set on), its trap function TTrap, the cell that triggers it (the one in front of the wall,
	/// the floor's own) with its cool down, the scare it gives the room, the reload a worker
	/// brings or the refill of what it throws (as the trap table says), and the places on that
	/// cell where the victims stand (one a victim it takes at once): a wall holds one model a way
	/// it faces (ObjectOnMapFuncGridRotateObject), each with its places.
	/// </summary>
	static T NewTrapPrefab<T, TTrap>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapBuild where TTrap : ObjectOnMapFuncTrap
	{
		T oTrap = NewBuildPrefab<T>(oRoot, eType);
		TrapsRow oRow = TrapsBase.Instance.Rows[eType];
		if (oTrap is ObjectOnMapWall)
		{
			ObjectOnMapFuncGridRotateObject oRotate = oTrap.gameObject.AddComponent<ObjectOnMapFuncGridRotateObject>();
			GameObject[] oFacings = new GameObject[S_FACING_CELLS.Length];
			for (int iFacing = 0; iFacing < oFacings.Length; ++iFacing)
			{
				oFacings[iFacing] = NewChild(((ObjectOnMapFuncGridRotate.Angle)iFacing).ToString(), oTrap.gameObject);
				NewStandPositions(oFacings[iFacing], S_FACING_CELLS[iFacing], oRow._NbVictims);
			}
			oRotate.m_oFront = oFacings[0];
			oRotate.m_oLeft = oFacings[1];
			oRotate.m_oBack = oFacings[2];
			oRotate.m_oRight = oFacings[3];
		}
		else
		{
			NewStandPositions(oTrap.gameObject, Vector2.zero, oRow._NbVictims);
		}
		oTrap.gameObject.AddComponent<ObjectOnMapFuncSquareZoneTriggerTrap>();
		oTrap.gameObject.AddComponent<ObjectOnMapFuncCoolDown>();
		oTrap.gameObject.AddComponent<ObjectOnMapFuncRoomScare>();
		if (oRow._Reload && oRow._RefillWithResourceQuantity > 0) oTrap.gameObject.AddComponent<ObjectOnMapFuncRefill>();
		else if (oRow._Reload) oTrap.gameObject.AddComponent<ObjectOnMapFuncReload>();
		oTrap.gameObject.AddComponent<TTrap>();
		return oTrap;
	}

	/// <summary>
	/// iCount places (WorkingPosition) under oParent at the centre of the cell vCell (in cells
	/// right and up from the object's own).
	/// </summary>
	static void NewStandPositions(GameObject oParent, Vector2 vCell, int iCount)
	{
		for (int i = 0; i < iCount; ++i)
		{
			GameObject oPosition = NewChild("WorkingPosition", oParent);
			oPosition.transform.localPosition = new Vector3(F_CELL_SIZE * (0.5f + vCell.x), F_CELL_SIZE * (vCell.y - 0.5f), 0f);
			NewWidgets(oPosition.AddComponent<WorkingPosition>());
		}
	}

	/// <summary>
	/// A building on the ground (T) that watches the characters in its circular zone
	/// (F_TRAP_ZONE_RANGE_CELLS).
	/// </summary>
	static T NewZonePrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapBuild
	{
		T oBuild = NewBuildPrefab<T>(oRoot, eType);
		AddZone(oBuild);
		return oBuild;
	}

	static void AddZone(Component oBuild)
	{
		oBuild.gameObject.AddComponent<ObjectOnMapFuncCircularZoneTrigger>().m_fRange = F_TRAP_ZONE_RANGE_CELLS * F_CELL_SIZE;
	}

	/// <summary>
	/// The energy function T of oBuild with its plug; a consumer works only when powered
	/// (ObjectOnMapFuncActiveOnEnergy).
	/// </summary>
	static T AddEnergy<T>(Component oBuild) where T : ObjectOnMapFuncEnergy
	{
		T oEnergy = oBuild.gameObject.AddComponent<T>();
		AddPlug(oEnergy);
		if (oEnergy is ObjectOnMapFuncEnergyConsume) oBuild.gameObject.AddComponent<ObjectOnMapFuncActiveOnEnergy>();
		return oEnergy;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The grid's objects the research unlocks: the big battery; the treadmill, a generator a
	/// worker walks on (where he stands) that keeps what it makes in its own battery; the
	/// lightning rod, which produces for a while when the storm strikes in its zone; the evil
	/// finger, which charges from the grid and strikes where the player points; the alarm, the
	/// tesla coil, the jammer (zones of their own) and the laser, powered; the moving plate, a
	/// powered floor walked on; the electric door, locked while powered; and the switch that turns
	/// on while an enemy is in its zone (set on a wire like the manual switch).
	/// </summary>
	static void BuildElectricityPrefabs(GameObject oRoot)
	{
		AddEnergy<ObjectOnMapFuncEnergyBattery>(NewBuildPrefab<ObjectOnMapFurniture>(oRoot, ObjectOnMapType.ELECTRICITY_BATTERY_BIG));

		ObjectOnMapFurniture oTreadmill = NewBuildPrefab<ObjectOnMapFurniture>(oRoot, ObjectOnMapType.ELECTRICITY_TREADMILL_GENERATOR);
		ObjectOnMapFuncEnergyGeneratorFromWalking oWalking = NewWidgets(AddEnergy<ObjectOnMapFuncEnergyGeneratorFromWalking>(oTreadmill));
		oWalking.m_oBattery = oTreadmill.gameObject.AddComponent<ObjectOnMapFuncEnergyBattery>();
		NewWorkingPosition(oTreadmill.gameObject);

		AddEnergy<ObjectOnMapFuncEnergyTimedProduce>(NewWidgets(NewZonePrefab<ObjectOnMapLightningRod>(oRoot, ObjectOnMapType.ELECTRICITY_LIGHTNING_ROD)));

		ObjectOnMapEvilFinger oFinger = NewBuildPrefab<ObjectOnMapEvilFinger>(oRoot, ObjectOnMapType.ELECTRICITY_EVIL_FINGER);
		oFinger.m_oObjectOnMapFuncEnergyConsumeExtra = AddEnergy<ObjectOnMapFuncEnergyConsumeExtra>(oFinger);
		oFinger.m_oGaugeEvilFinger = NewWidgets(NewHidden("Gauge", oFinger.gameObject).AddComponent<GaugeEvilFinger>());
		oFinger.m_oEvilTarget = NewWidgets(NewChild<EvilFingerTarget>("Target", oFinger.gameObject));
		oFinger.m_oEvilFingerFX = NewWidgets(NewChild<MouseEvilFinger>("FX", oFinger.gameObject));
		NewWidgets(oFinger);

		AddEnergy<ObjectOnMapFuncEnergyConsume>(NewWidgets(NewZonePrefab<ObjectOnMapAlarm>(oRoot, ObjectOnMapType.ELECTRICITY_ALARM)));
		AddEnergy<ObjectOnMapFuncEnergyConsumeVariable>(NewWidgets(NewZonePrefab<ObjectOnMapTeslaCoil>(oRoot, ObjectOnMapType.ELECTRICITY_TESLA_COIL)));
		AddEnergy<ObjectOnMapFuncEnergyConsume>(NewWidgets(NewZonePrefab<ObjectOnMapMobilePhoneJammer>(oRoot, ObjectOnMapType.MOBILE_PHONE_JAMMER)));
		AddEnergy<ObjectOnMapFuncEnergyConsume>(NewBuildPrefab<ObjectOnMapLaser>(oRoot, ObjectOnMapType.ELECTRICITY_LASER));

		ObjectOnMapBuildOnFloor oPlate = NewBuildPrefab<ObjectOnMapBuildOnFloor>(oRoot, ObjectOnMapType.PLATE_MOVE);
		oPlate.m_bCanWalkOnIt = true;
		AddEnergy<ObjectOnMapFuncEnergyConsume>(oPlate);

		AddEnergy<ObjectOnMapFuncEnergyConsume>(NewOpeningDoorPrefab<ObjectOnMapDoorElectric>(oRoot, ObjectOnMapType.DOOR_ELECTRIC));

		ObjectOnMapSwitchCharacterDetector oSwitch = NewObjectOnMapPrefab<ObjectOnMapSwitchCharacterDetector>(oRoot, ObjectOnMapType.ELECTRICITY_SWITCH_DETECT_CHARACTER);
		NewWidgets(oSwitch.gameObject.AddComponent<ObjectOnMapFuncEnergySwitch>()).m_oRotationAxis = NewChild("Lever", oSwitch.gameObject);
		AddZone(oSwitch);
	}
}
