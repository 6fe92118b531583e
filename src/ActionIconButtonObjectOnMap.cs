/*
 * A button for an action on a placed map object, either cancelling its construction or putting it
 * in a crate. A click sends the object and the action to the map editor, and GetInfo returns the
 * matching localized label.
 */
using UnityEngine;

public class ActionIconButtonObjectOnMap : ActionIconButton {
	public static int[] oObjectOnMapIconSpriteIDIndex = new int[] {
		16,
		54,
	};

	public ObjectOnMap m_oObjectOnMap;
	public enum ObjectOnMapActionIconType {
		CANCEL_BUILD,
		PLACE_CRATE_OBJECT_ON_MAP,
	}

	ObjectOnMapActionIconType m_oObjectOnMapAction;

	public void SetObjectOnMapAction(ObjectOnMap oObjectOnMap, ObjectOnMapActionIconType oObjectOnMapAction) {
		m_oObjectOnMapAction = oObjectOnMapAction;
		m_oObjectOnMap = oObjectOnMap;
	}

	public override void OnClick() {
		MapBuilderInteraction.m_sMapEditorInteraction.ObjectOnMapAction(m_oObjectOnMap, m_oObjectOnMapAction);
	}

	public override string GetInfo(){
		if(m_oObjectOnMapAction == ObjectOnMapActionIconType.CANCEL_BUILD) {
			return ScriptLocalization.CANCEL_CONSTRUCTION;
		}
		else if(m_oObjectOnMapAction == ObjectOnMapActionIconType.PLACE_CRATE_OBJECT_ON_MAP) {
			return ScriptLocalization.PLACE_OBJECT_IN_CRATE;
		}

		// Any other action value gives an empty description.
		return string.Empty;
	}
}
