/*
 * Gathers the Dummy components under this object into static arrays of start and target
 * Transforms, placed by each dummy's iID and read through static getters. Awake fills the arrays;
 * OnDrawGizmos calls Awake once so they are also filled when gizmos are drawn.
 */
using UnityEngine;

public class Dummy :MonoBehaviour
{
	public int iID;
	
	public void OnDrawGizmos()
	{
	}
}

public class DummyManager : MonoBehaviour
{
	/// <summary>
	/// Static, so every DummyManager shares these arrays and whichever runs Awake last replaces
	/// them.
	/// </summary>
	static Dummy[] oDummyList = null;
	static Transform[] oDummyStartPosList = null;
	static Transform[] oDummyTargetPosList = null;
	static Vector3[][] oDummyPathList = null;
	bool bFirsDrawGizmo = true;
	
	void Awake()
	{
		oDummyList = this.GetComponentsInChildren<Dummy>();
		int iNBDummyStartIndex = 0;
		int iNBDummyTargetIndex = 0;
		int iNBDummyPath  = 0;

		// 2	 Compter les dummy listing 
		for(int i = 0 ; i < oDummyList.Length; ++i)
		{
			if(oDummyList[i] is DummyPosStart)
			{
				++iNBDummyStartIndex;
			}
			else if (oDummyList[i] is DummyPosTarget)
			{
				++iNBDummyTargetIndex;
			}
		}
		// Allouer les tableaux pour chaque type de dummy
		oDummyStartPosList = new Transform[iNBDummyStartIndex];
		oDummyTargetPosList = new Transform[iNBDummyTargetIndex];
		oDummyPathList = new Vector3[iNBDummyPath][];
		
		// 3	Remplit les tableaux 
		for(int i = 0 ; i < oDummyList.Length; ++i)
		{
			// Each Transform goes to the slot named by its iID, so start IDs, and target IDs
			// likewise, must run from 0 to the count minus 1: with two starts, IDs 0 and 1 fill
			// both slots, ID 2 throws IndexOutOfRangeException, and a repeated ID overwrites one
			// slot and leaves another null.
			if(oDummyList[i] is DummyPosStart)
			{
				oDummyStartPosList[oDummyList[i].iID] = oDummyList[i].gameObject.GetComponent<Transform>();
			}
			else if (oDummyList[i] is DummyPosTarget)
			{
				oDummyTargetPosList[oDummyList[i].iID] = oDummyList[i].gameObject.GetComponent<Transform>();
			}

		}
		
	}
	
	void OnDrawGizmos()
	{
		if(bFirsDrawGizmo == true)
		{
			Awake();
			bFirsDrawGizmo = false;
		}
	}
	
	static public Transform GetStartPosition(int iDummyIndex)
	{

		Error.Assert(iDummyIndex < oDummyStartPosList.Length);
		
		return oDummyStartPosList[iDummyIndex];
	}
	
	static public Transform GetTargetPosition(int iDummyIndex)
	{
		Error.Assert(iDummyIndex < oDummyTargetPosList.Length);
		
		return oDummyTargetPosList[iDummyIndex];
	}
	
	static public Vector3[] GetPath(int iDummyIndex)
	{
		Error.AssertText(iDummyIndex < oDummyPathList.Length, "iDummyIndex " + iDummyIndex + " oDummyPathList.Length " + oDummyPathList.Length);
		
		return oDummyPathList[iDummyIndex];
	}
	
	static public int GetNBStartPosition()
	{
		return oDummyStartPosList.Length ;
	}
	
	static public int GetNBTargetPosition()
	{
		return oDummyTargetPosList.Length ;
	}
	
	static public int GetNBPath()
	{
		return oDummyPathList.Length ;
	}

}
