/*
 * Describes what an action aims at and how it runs. ActionTarget holds the targets: an optional
 * position, one character, a list of characters, one map object and a list of map objects.
 * ActionInfo wraps a target with a source character, an optional task, an optional callback and
 * scratch values, and Execute dispatches it. Both save to a flat JObject, with references written
 * as unique IDs or "_null_". Loading takes two steps: GetData hands the IDs to the Character and
 * ObjectOnMap resolvers, and ResolveRef later swaps them for live objects, so ResolveRef must
 * follow GetData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

[Serializable]
public class ActionTarget: ISaveLoad
{
	//These are the 5 possible targeted action object
	public bool             m_bTargetPosition;
	/// <summary>
	/// Only meaningful when m_bTargetPosition is true, since Vector3.zero is also the cleared
	/// value.
	/// </summary>
	public Vector3          m_vTargetPosition           = Vector3.zero;
	public Character        m_oCharacterTargeted;
	/// <summary>
	/// Owned list instance: CopyFrom replaces it with a copy and Clear empties it in place.
	/// </summary>
	public List<Character>  m_oCharacterTargetedList    = new List<Character>();
	public ObjectOnMap      m_oObjectOnMap;
	public List<ObjectOnMap>  m_oObjectOnMapList = new  List<ObjectOnMap>();



	public void CopyFrom( ActionTarget oActionTarget )
	{
		m_vTargetPosition        = oActionTarget.m_vTargetPosition;
		m_bTargetPosition        = oActionTarget.m_bTargetPosition;
		m_oCharacterTargeted     = oActionTarget.m_oCharacterTargeted;
		// The lists are copied, so a later Clear on either target leaves the other intact.
		m_oCharacterTargetedList = new List<Character>( oActionTarget.m_oCharacterTargetedList );
		m_oObjectOnMap           = oActionTarget.m_oObjectOnMap;
		m_oObjectOnMapList       = new List<ObjectOnMap>( oActionTarget.m_oObjectOnMapList );
	}

	/// <summary>
	/// Returns every target slot to its empty state without reallocating the lists.
	/// </summary>
	public void Clear()
	{
		m_vTargetPosition           = Vector3.zero;
		m_bTargetPosition           = false;
		m_oCharacterTargeted        = null;
		m_oCharacterTargetedList.Clear();
		m_oObjectOnMap              = null;
		m_oObjectOnMapList.Clear();
	}


	//************ SAVELOAD ************//
	public void AddData( JObject oData )
	{

		oData["vTargetPosition"]         = JToken.FromObject( m_vTargetPosition );
		oData["bTargetPosition"]         = JToken.FromObject( m_bTargetPosition );
		// A missing character is saved as the "_null_" marker so the key is always present on
		// load.
		if ( m_oCharacterTargeted != null )
		{
			oData["oCharacterTargeted"]      = m_oCharacterTargeted.sUniqueID;
		} else
		{
			oData["oCharacterTargeted"]      = "_null_";
		}

		if ( m_oObjectOnMap != null )
		{
			oData["oObjectOnMap"]      = m_oObjectOnMap.m_sUniqueID;
		} else
		{
			oData["oObjectOnMap"]      = "_null_";
		}

		JArray oCharacterList = new JArray();
		// JObject.Add throws if the key already exists, so oData must not already hold
		// "oCharacterList"; the array is filled after being attached.
		oData.Add( "oCharacterList", oCharacterList );
		foreach ( Character oCharacter in m_oCharacterTargetedList )
		{
			// Each list entry is wrapped in its own object keyed "oCharacter" so the resolver can
			// read it like a single reference.
			JObject oCharacterInList = new JObject();
			oCharacterInList["oCharacter"] = oCharacter.sUniqueID;
			oCharacterList.Add( oCharacterInList );
		}

		JArray oObjectOnMapList = new JArray();
		oData.Add( "oObjectOnMapList", oObjectOnMapList );
		foreach ( ObjectOnMap oObjectOnMap in m_oObjectOnMapList )
		{
			JObject oObjectOnMapInList = new JObject();
			oObjectOnMapInList["oObjectOnMap"] = oObjectOnMap.m_sUniqueID;
			oObjectOnMapList.Add( oObjectOnMapInList );
		}

	}

	/// <summary>
	/// Reads positions directly but only queues object references with the resolvers; the reference
	/// fields stay unset until ResolveRef runs.
	/// </summary>
	public void GetData( JObject oData )
	{

		JObjectExt.GetDataVerif( oData, "vTargetPosition", ref m_vTargetPosition );
		JObjectExt.GetDataVerif( oData, "bTargetPosition", ref m_bTargetPosition );

		Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "oCharacterTargeted" );
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "oObjectOnMap" );

		// Cleared first so loaded entries replace any existing ones; if the key is absent the list
		// simply stays empty.
		m_oCharacterTargetedList.Clear();
		JToken oCharacterList;
		if ( oData.TryGetValue( "oCharacterList", out oCharacterList ) )
		{
			JArray oJArrayCharacterList = oData["oCharacterList"] as JArray;
			for ( int i = 0 ; i < oJArrayCharacterList.Count ; ++i )
			{
				JObject oCharacterInList = oJArrayCharacterList[i] as JObject;
				Character.m_sCharacterResolve.ReadRefTokenTemp(this, oCharacterInList, "oCharacter" );
			}
		}

		m_oObjectOnMapList.Clear();
		// The oCharacterList variable is reused here to receive the map-object array.
		if ( oData.TryGetValue( "oObjectOnMapList", out oCharacterList ) )
		{
			JArray oJArrayObjectOnMapList = oCharacterList as JArray;
			for ( int i = 0 ; i < oJArrayObjectOnMapList.Count ; ++i )
			{
				JObject oObjectOnMapInList = oJArrayObjectOnMapList[i] as JObject;
				ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oObjectOnMapInList, "oObjectOnMap" );
			}
		}
	}

	/// <summary>
	/// Second load step: swaps the IDs queued by GetData for live objects, single references first
	/// and then the lists.
	/// </summary>
	public virtual void ResolveRef()
	{
		Character.m_sCharacterResolve.ResolveOnObject<Character>( this, "oCharacterTargeted", ref m_oCharacterTargeted );
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>( this, "oObjectOnMap", ref m_oObjectOnMap );
		Character.m_sCharacterResolve.ResolveList<Character>( this, "oCharacter", ref m_oCharacterTargetedList );
		ObjectOnMap.m_sObjectOnMapResolve.ResolveList<ObjectOnMap>( this, "oObjectOnMap", ref m_oObjectOnMapList );
	}

}

//When called by a callBack ActionInfo could be a multiple of different info
//This class give a simple interface for every action callback
//It also store some information to be used during the action
public class ActionInfo : ISaveLoad
{
	/// <summary>
	/// Signature for the callback that Execute invokes when no task is set.
	/// </summary>
	public delegate void OnMapAction( ActionInfo oActionInfo );

	//Action to do
	public OnMapAction                 m_oOnMapActionCallBack;


	//Informations
	public Character            m_oCharacterSource;
	/// <summary>
	/// Created once per instance; CopyFrom copies into it instead of sharing another info's target.
	/// </summary>
	public ActionTarget         m_oActionTarget = new ActionTarget();
	public Task                 m_oTask;

	//Data
	public float                m_fStateTimeLeft;
	/// <summary>
	/// Generic scratch values whose meaning depends on the action that reads them; they are saved,
	/// copied and cleared like the other fields.
	/// </summary>
	public float                m_fData1;
	public float                m_fData2;
	public int                  m_iData2;
	public List<Vector3>        m_vPosList = new List<Vector3>();

	/// <summary>
	/// -1 is the default, and Clear restores it.
	/// </summary>
	public int                  m_iTaskToDoID = -1;

	public ActionInfo()
	{
	}

	public ActionInfo( Character oCharacterSource )
	{
		m_oCharacterSource  = oCharacterSource;
	}

	/// <summary>
	/// The constructors that take a Vector3 also raise m_bTargetPosition, because the position
	/// value alone cannot mark it as set; the other constructors leave the flag false.
	/// </summary>
	public ActionInfo( Character oCharacterSource, Vector3 vTarget )
	{
		m_oCharacterSource               = oCharacterSource;
		m_oActionTarget.m_vTargetPosition       = vTarget;
		m_oActionTarget.m_bTargetPosition       = true;
	}

	public ActionInfo( Character oCharacterSource, Character oCharacterTargeted )
	{
		m_oCharacterSource              = oCharacterSource;
		m_oActionTarget.m_oCharacterTargeted   = oCharacterTargeted;
	}

	/// <summary>
	/// Object-based constructors leave m_oCharacterSource null, so Execute can only use the
	/// callback path for them unless a source is assigned later.
	/// </summary>
	public ActionInfo( ObjectOnMap oObjectONMap )
	{
		m_oActionTarget.m_oObjectOnMap         = oObjectONMap;
	}

	public ActionInfo( Character oCharacterSource , Task oTask )
	{
		m_oCharacterSource              = oCharacterSource;
		m_oTask                          = oTask;
	}

	public ActionInfo( Character oCharacterSource ,Task oTask, Vector3 vTarget )
	{
		m_oCharacterSource               = oCharacterSource;
		m_oTask                          = oTask;
		m_oActionTarget.m_vTargetPosition       = vTarget;
		m_oActionTarget.m_bTargetPosition       = true;
	}

	public ActionInfo( Character oCharacterSource, Character oCharacterTargeted, Task oTask )
	{
		m_oCharacterSource              = oCharacterSource;
		m_oTask                          = oTask;
		m_oActionTarget.m_oCharacterTargeted   = oCharacterTargeted;
	}

	public ActionInfo( ObjectOnMap oObjectONMap ,Task oTask )
	{
		m_oActionTarget.m_oObjectOnMap         = oObjectONMap;
		m_oTask                          = oTask;
	}
	
	public ActionInfo( Character oCharacterSource, OnMapAction oOnMapActionCallBack )
	{
		m_oCharacterSource               = oCharacterSource;
		m_oOnMapActionCallBack           = oOnMapActionCallBack;
	}
	
	public ActionInfo( Character oCharacterSource, OnMapAction oOnMapActionCallBack, Vector3 vTarget )
	{
		m_oCharacterSource               = oCharacterSource;
		m_oOnMapActionCallBack           = oOnMapActionCallBack;
		m_oActionTarget.m_vTargetPosition       = vTarget;
		m_oActionTarget.m_bTargetPosition       = true;
	}
	
	public ActionInfo( Character oCharacterSource, Character oCharacterTargeted, OnMapAction oOnMapActionCallBack )
	{
		m_oCharacterSource              = oCharacterSource;
		m_oOnMapActionCallBack           = oOnMapActionCallBack;
		m_oActionTarget.m_oCharacterTargeted   = oCharacterTargeted;
	}
	
	public ActionInfo( ObjectOnMap oObjectONMap, OnMapAction oOnMapActionCallBack )
	{
		m_oActionTarget.m_oObjectOnMap         = oObjectONMap;
		m_oOnMapActionCallBack           = oOnMapActionCallBack;
	}

	/// <summary>
	/// Decides whether two actions count as the same, chaining every test through bIsSimilar so a
	/// single mismatch makes the result false.
	/// </summary>
	public bool SimilarCharacterAction( ActionInfo oOtherActionInfo )
	{
		bool bIsSimilar = true;

		// Callbacks match when both are null or both point to methods with the same name; the
		// delegate's target object is not compared.
		bIsSimilar = ((m_oOnMapActionCallBack == null && oOtherActionInfo.m_oOnMapActionCallBack == null) || ( m_oOnMapActionCallBack != null && oOtherActionInfo.m_oOnMapActionCallBack != null && m_oOnMapActionCallBack.Method.Name.Equals( oOtherActionInfo.m_oOnMapActionCallBack.Method.Name ) ) );

		bIsSimilar = bIsSimilar && m_oActionTarget.m_vTargetPosition == oOtherActionInfo.m_oActionTarget.m_vTargetPosition && m_oActionTarget.m_bTargetPosition == oOtherActionInfo.m_oActionTarget.m_bTargetPosition;

		// Both sources must be non-null Monster instances, so an action without a Monster source
		// is never similar to anything.
		bIsSimilar = bIsSimilar && m_oCharacterSource != null && oOtherActionInfo.m_oCharacterSource != null && ( m_oCharacterSource is Monster && oOtherActionInfo.m_oCharacterSource is Monster );

		bIsSimilar = bIsSimilar && m_oActionTarget.m_oCharacterTargeted == oOtherActionInfo.m_oActionTarget.m_oCharacterTargeted;

		// Same count plus membership of each entry ignores order; for example [A,B] and [B,A]
		// match.
		bIsSimilar = bIsSimilar && m_oActionTarget.m_oCharacterTargetedList.Count == oOtherActionInfo.m_oActionTarget.m_oCharacterTargetedList.Count;
		foreach( Character oCharacter in m_oActionTarget.m_oCharacterTargetedList )
		{
			bIsSimilar = bIsSimilar && oOtherActionInfo.m_oActionTarget.m_oCharacterTargetedList.Contains( oCharacter );
		}

		bIsSimilar = bIsSimilar && m_oActionTarget.m_oObjectOnMap == oOtherActionInfo.m_oActionTarget.m_oObjectOnMap;

		// Tasks match when both are null or both have the same runtime type; the task instances
		// themselves may differ.
		bIsSimilar = bIsSimilar && ( (m_oTask == null && oOtherActionInfo.m_oTask == null) || ( m_oTask != null && oOtherActionInfo.m_oTask != null && m_oTask.GetType() == oOtherActionInfo.m_oTask.GetType() ) );

		return bIsSimilar;
	}

	/// <summary>
	/// A task takes precedence over a callback. The task branch needs a non-null m_oCharacterSource
	/// and passes the task's type plus this info to StartOrder. If neither a task nor a callback is
	/// set, the assertion fails.
	/// </summary>
	public void Execute()
	{
		if ( m_oTask!=null )
		{
			m_oCharacterSource.m_oCharaterAI.m_oTaskPool.StartOrder( m_oTask.GetType(), this );
		} else if ( m_oOnMapActionCallBack != null )
		{
			m_oOnMapActionCallBack( this );
		} else
		{
			Error.Assert( false );
		}
	}

	/// <summary>
	/// Resets every field to the default a parameterless constructor gives, reusing the target and
	/// m_vPosList instances.
	/// </summary>
	public void Clear()
	{
		m_oOnMapActionCallBack            = null;
		m_oCharacterSource                = null;
		m_oActionTarget.Clear();
		m_oTask                           = null;
		m_fStateTimeLeft                  = 0.0f;
		m_fData1                          = 0.0f;
		m_fData2                          = 0.0f;
		m_iData2                          = 0;
		m_vPosList.Clear();
		m_iTaskToDoID                     = -1;
	}

	/// <summary>
	/// Source, task and callback are shared by reference; the target lists and m_vPosList are
	/// copied into this instance's own collections.
	/// </summary>
	public void CopyFrom( ActionInfo oActionInfo )
	{
		m_oOnMapActionCallBack            = oActionInfo.m_oOnMapActionCallBack;
		m_oCharacterSource                = oActionInfo.m_oCharacterSource;
		m_oActionTarget.CopyFrom( oActionInfo.m_oActionTarget );
		m_oTask                           = oActionInfo.m_oTask;
		m_fStateTimeLeft                  = oActionInfo.m_fStateTimeLeft;
		m_fData1                          = oActionInfo.m_fData1;
		m_fData2                          = oActionInfo.m_fData2;
		m_iData2                          = oActionInfo.m_iData2;
		m_vPosList.Clear();
		m_vPosList.AddRange( oActionInfo.m_vPosList );
		m_iTaskToDoID                     = oActionInfo.m_iTaskToDoID;
	}


	//************ SAVELOAD ************//
	public virtual void AddData( JObject oData )
	{
		// The target's keys are written first into the same flat object; the keys below must stay
		// distinct from them.
		m_oActionTarget.AddData( oData );


		oData["StateTimeLeft"]            = JToken.FromObject( this.m_fStateTimeLeft );
		oData["fData1"]                   = JToken.FromObject( this.m_fData1 );
		oData["fData2"]                   = JToken.FromObject( this.m_fData2 );
		oData["iData2"]                   = JToken.FromObject( this.m_iData2 );

		oData["m_iTaskToDoID"]            = JToken.FromObject( this.m_iTaskToDoID );

		// The whole position list is serialized as one token and read back in a single
		// GetDataVerif call.
		oData["m_vPosList"]               = JToken.FromObject( this.m_vPosList );

		if ( m_oCharacterSource != null )
		{
			oData["oCharacterSource"]      = m_oCharacterSource.sUniqueID;
		} else
		{
			oData["oCharacterSource"]      = "_null_";
		}
	}

	/// <summary>
	/// Mirrors AddData: the target loads first, then the plain values, then the source ID, which is
	/// queued until ResolveRef.
	/// </summary>
	public virtual void GetData( JObject oData )
	{
		m_oActionTarget.GetData( oData );

		JObjectExt.GetDataVerif( oData, "StateTimeLeft", ref m_fStateTimeLeft );
		JObjectExt.GetDataVerif( oData, "fData1", ref m_fData1 );
		JObjectExt.GetDataVerif( oData, "fData2", ref m_fData2 );
		JObjectExt.GetDataVerif( oData, "iData2", ref m_iData2 );

		JObjectExt.GetDataVerif( oData, "m_iTaskToDoID", ref m_iTaskToDoID );

		JObjectExt.GetDataVerif( oData, "m_vPosList", ref m_vPosList );

		Character.m_sCharacterResolve.ReadRefTokenTemp(this, oData, "oCharacterSource" );
	}

	public virtual void ResolveRef()
	{
		// The target's references are resolved before the source, following the order in which
		// GetData queued them.
		m_oActionTarget.ResolveRef();

		Character.m_sCharacterResolve.ResolveOnObject<Character>( this, "oCharacterSource", ref m_oCharacterSource );
	}

}
