/// <summary>
/// Stops the listed Object2DAnimate animations when the required Object2DInputEvent on this object
/// reports a tap; the handler is subscribed in Awake and removed in OnDestroy.
/// </summary>
[UnityEngine.RequireComponent(typeof(Object2DInputEvent))]
public class StopAnimOnTap : UnityEngine.MonoBehaviour
{
	public Object2DAnimate[] m_oAnimateToStop;

	private void Awake()
	{
		m_oObject2DInputEvent = gameObject.GetComponent<Object2DInputEvent>();
		m_oObject2DInputEvent.CallbackTap += StopAnimOnTapCallback;
	}

	private void OnDestroy()
	{
		m_oObject2DInputEvent.CallbackTap -= StopAnimOnTapCallback;
	}

	private void StopAnimOnTapCallback(Object2DInputEvent oInputEvent)
	{
		foreach(Object2DAnimate oAnimate in m_oAnimateToStop)
		{
			oAnimate.StopAnim();
		}
	}

	private Object2DInputEvent m_oObject2DInputEvent = null;
}
