/*
 * Tracks rotation of a grid object in four quarter turns and keeps its grid footprint in step.
 * Turning between a front/back facing and a left/right facing swaps width and height. RotateObject
 * steps to the next facing, and OnEnable resets the object to front. GetPositionInFront finds the
 * cell just ahead of the facing side. The angle is saved and restored through the object's data.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapFuncGridRotate : ObjectOnMapFunc
{
    public enum Angle : int
    {
        FACE_FRONT = 0,
        FACE_LEFT = 1,
        FACE_BACK = 2,
        FACE_RIGHT = 3,
        NB_SIDE,
    }
    [HideInInspector]
    public Angle m_eAngle;

    public delegate void OnRotate(Angle fAngle);

    protected ObjectOnMapGrid m_oObjectOnMapGrid;

    public OnRotate m_oOnRotateCallBack;

    public override void Awake()
    {
        base.Awake();
        m_oObjectOnMapGrid = GetComponent<ObjectOnMapGrid>();
        Error.Assert(m_oObjectOnMapGrid != null);
    }
    public override void OnEnable()
    {
        base.OnEnable();
        SetRotate(Angle.FACE_FRONT);
    }

    public void RotateObject()
    {
        // Wraps after FACE_RIGHT: (3 + 1) % 4 gives FACE_FRONT.
        SetRotate((Angle)(((int)m_eAngle + 1) % 4));
    }

    public virtual void SetRotate(Angle fAngle)
    {
        // The footprint swaps only when the axis changes. A 2-wide, 3-high object turned from
        // FACE_FRONT to FACE_LEFT becomes 3 wide and 2 high, while FACE_LEFT to FACE_RIGHT keeps
        // its size.
        if ((m_eAngle == Angle.FACE_FRONT || m_eAngle == Angle.FACE_BACK) != (fAngle == Angle.FACE_FRONT || fAngle == Angle.FACE_BACK))
        {
            int iSave = m_oObjectOnMapGrid.m_iGridWidth;
            int iSave2 = m_oObjectOnMapGrid.m_iGridHeight;
            m_oObjectOnMapGrid.m_iGridWidth = iSave2;
            m_oObjectOnMapGrid.m_iGridHeight = iSave;
        }
        m_eAngle = fAngle;

        if (m_oOnRotateCallBack != null)
            m_oOnRotateCallBack(fAngle);
    }

    public IntVector2 GetPositionInFront()
    {
        switch (m_eAngle)
        {
            case Angle.FACE_FRONT:
                // Front lies below the footprint by its height, so position (5, 5) with height 2
                // gives (5, 3). Right lies one past the width on x.
                return m_oObjectOnMapGrid.m_oGridPosition + new IntVector2(0, -m_oObjectOnMapGrid.m_iGridHeight);
            case Angle.FACE_LEFT:
                return m_oObjectOnMapGrid.m_oGridPosition + new IntVector2(-1, 0);
            case Angle.FACE_BACK:
                return m_oObjectOnMapGrid.m_oGridPosition + new IntVector2(0, 1);
            case Angle.FACE_RIGHT:
                return m_oObjectOnMapGrid.m_oGridPosition + new IntVector2(m_oObjectOnMapGrid.m_iGridWidth, 0);
            default:
                return IntVector2.NegativeOne;
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["Angle"] = (int)m_eAngle;
    }
    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        JToken oObject;
        // Loading goes through SetRotate so the footprint swap and the callback run; a missing key
        // keeps the current angle.
        if (oData.TryGetValue("Angle", out oObject))
            SetRotate((Angle)oObject.ToObject<int>());
    }
}
