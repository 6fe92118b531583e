/*
 * Base for action icon buttons: while enabled it registers its Object2DInputEvent in the map
 * editor's full-screen input mask list and routes hover enter and leave to virtual hooks, which
 * subclasses override along with OnClick and GetInfo. SetButtonDisplayActive tints the icon and
 * its background from ActionIconManager colours for the given action type, or greys both out.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ActionIconButton : MonoBehaviour {
	public Object2DInputEvent m_oInputEvent;
	public Image m_oActionSprite;
	public Image m_oBackgroundIcon;

	public virtual void OnEnable() {
		MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Add(m_oInputEvent);
		m_oInputEvent.CallbackEnterOnOver += OnOverEnter;
		m_oInputEvent.CallbackLeaveOnOver += OnOverLeave;
		// Scale is reset on each enable because subclasses such as the queue button shrink it.
		transform.localScale = Vector3.one;
	}

	public virtual void OnDisable() {
		// The map editor singleton may already be gone during teardown, so the mask removal is
		// guarded; OnEnable has no such check and needs it to exist.
		if(MapBuilderInteraction.m_sMapEditorInteraction != null) {
			MapBuilderInteraction.m_sMapEditorInteraction.m_oInputFullScreen.m_oMaskList.Remove(m_oInputEvent);
		}

		m_oInputEvent.CallbackEnterOnOver -= OnOverEnter;
		m_oInputEvent.CallbackLeaveOnOver -= OnOverLeave;
	}

	public void SetButtonDisplayActive(ActionIconButtonCharacterAction.ActionIconType eActionIconType, bool bActive) {
		if(bActive) {
			m_oActionSprite.color = Color.white;
			m_oBackgroundIcon.color = ActionIconManager.m_sActionIconManager.GetDefaultColor(eActionIconType);
		}
		else {
			m_oActionSprite.color = ActionIconManager.m_sActionIconManager.m_oColorIconDeactive;
			m_oBackgroundIcon.color = ActionIconManager.m_sActionIconManager.m_oColorIconDeactive;
		}
	}

	public virtual void OnOverEnter(Object2DInputEvent oInputEvent) {
	}

	public virtual void OnOverLeave(Object2DInputEvent oInputEvent) {
	}

	public virtual void OnClick() {}

	public virtual string GetInfo() { return string.Empty;}
}
