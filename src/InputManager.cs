/*
 * Merges touches and the mouse into one array of 15 finger slots, updated once per frame. Each
 * touch is matched to its slot by finger ID, and the touch phase drives a per-slot state machine
 * in which FIRST_PRESS and FIRST_RELEASE each last one frame. Slot 0 is shared by the mouse and
 * touch finger 0 and stays occupied after every update. Right-button edges are reported through
 * two callbacks, and each occupied slot keeps a short position history for smoothing.
 */
using UnityEngine;

public class InputManager : Manager
{
    public string Mac_Left_From_Right_Click_Axe_Name;

    /// <summary>
    /// Static, so any code reads the slots through GetFingerInput; the slots are filled in Awake.
    /// </summary>
    public static FingerInput[] FingersList = new FingerInput[I_MAX_SIMULTANIOUS_TOUCHE];
    
    /// <summary>
    /// Ring buffer of the last ten values of one coordinate, with a running mean.
    /// </summary>
    public class PreviousPos
    {
        private const int iNBPreviousKeyMem = 10;

        int iIndex = 0;
        int iNbFilledPos = 0;
        float fSmoothValue = 0;

        public float[] fPreviousPosArray = new float[iNBPreviousKeyMem];

        public void AddValue(float fNewValue)
        {
            float fOldValue = fPreviousPosArray[iIndex];
            fPreviousPosArray[iIndex] = fNewValue;
            iIndex = (iIndex + 1) % iNBPreviousKeyMem;

            // Once the buffer is full, the running sum swaps a tenth of the overwritten value for
            // a tenth of the new one. After 1 to 10 the mean is 5.5; adding 11 over 1 gives 5.5 +
            // 1.1 - 0.1 = 6.5, the mean of 2 to 11.
            if (iNbFilledPos == iNBPreviousKeyMem) fSmoothValue += (fNewValue / iNBPreviousKeyMem) - (fOldValue / iNBPreviousKeyMem);
            else fSmoothValue += fNewValue / iNBPreviousKeyMem;

            if (iNbFilledPos < iNBPreviousKeyMem) iNbFilledPos += 1;
        }

        /// <summary>
        /// Resets the counters and the mean; the array values stay until overwritten.
        /// </summary>
        public void Clear()
        {
            iIndex = 0;
            iNbFilledPos = 0;
            fSmoothValue = 0;
        }

        public float GetSmoothPosition()
        {
            // Until ten values are stored, returns the latest one instead of the partial mean.
            if (iNbFilledPos == iNBPreviousKeyMem) return fSmoothValue;
            else return fPreviousPosArray[(iIndex + iNBPreviousKeyMem - 1) % iNBPreviousKeyMem];
        }

        public float GetPreviousPosition(int iPreviousStep)
        {
            Error.Assert(iPreviousStep <= iNBPreviousKeyMem);

            // After adding a, b and c, step 0 reads c, step 1 reads b, and step 5 is clamped to 2
            // and reads a.
            int iClampPreviousStep = Mathf.Min(iPreviousStep, iNbFilledPos - 1);

            // Step 0 is the latest value; the step is clamped to the values stored, so older
            // requests return the oldest value stored.
            return fPreviousPosArray[(iIndex + iNBPreviousKeyMem - (iClampPreviousStep + 1)) % iNBPreviousKeyMem];
        }

        public int GetNbPreviousValueAvailable()
        {
            // Number of values older than the latest one.
            return (int)Mathf.Max(iNbFilledPos - 1, 0f);
        }
    }
    public const int I_MAX_SIMULTANIOUS_TOUCHE = 15;

    /// <summary>
    /// A press runs RELEASED, FIRST_PRESS, PRESSED, FIRST_RELEASE, then RELEASED; each FIRST_ state
    /// lasts one frame.
    /// </summary>
    public enum FingerState
    {
        FIRST_RELEASE = 0,
        RELEASED = 1,
        FIRST_PRESS = 2,
        PRESSED = 3,
    }

    public class FingerInput
    {
        public int iFingerID;
        public float fPositionX;
        public float fPositionY;
        public float fPressedPositionX;
        public float fPressedPositionY;
        public float fFrameDeltaPositionX;
        public float fFrameDeltaPositionY;
        public FingerState eCurrentFingerState;
        public PreviousPos oPreviousPosX = new PreviousPos();
        public PreviousPos oPreviousPosY = new PreviousPos();
        /// <summary>
        /// Set when the slot got input this frame; slots still false are released at the end of
        /// Update.
        /// </summary>
        public bool bInCurrentFrameInputList;
        /// <summary>
        /// True when no finger owns the slot; FindFreeSlot hands out the first such slot.
        /// </summary>
        public bool bFreeSlot;
    }

    public delegate void ClickEvent();
    public ClickEvent m_oOnMouseRightClickDownCallBack;
    public ClickEvent m_oOnMouseRightReleaseCallBack;

    public bool m_bRightClickPressed = false;
    static int m_iNbTouch = 0;

    void ResetFingerInput(FingerInput oFingerInput)
    {
        oFingerInput.fPositionX = 0;
        oFingerInput.fPositionY = 0;
        oFingerInput.fPressedPositionX = 0;
        oFingerInput.fPressedPositionY = 0;
        oFingerInput.fFrameDeltaPositionX = 0;
        oFingerInput.fFrameDeltaPositionY = 0;
        oFingerInput.eCurrentFingerState = FingerState.RELEASED;
        oFingerInput.oPreviousPosX.Clear();
        oFingerInput.oPreviousPosY.Clear();
        oFingerInput.bFreeSlot = true;
        oFingerInput.iFingerID = -1;
    }

    /// <summary>
    /// Each call moves one step toward a free slot: a held finger goes to FIRST_RELEASE, then to
    /// RELEASED, and only a call while RELEASED frees the slot. A touch that ends is therefore
    /// freed two frames after its Ended phase. History is cleared at every step.
    /// </summary>
    void ReleaseFingerInput(FingerInput oFingerInput)
    {
        if (oFingerInput.eCurrentFingerState == FingerState.RELEASED) oFingerInput.bFreeSlot = true;
        else if (oFingerInput.eCurrentFingerState == FingerState.FIRST_RELEASE) oFingerInput.eCurrentFingerState = FingerState.RELEASED;
        else oFingerInput.eCurrentFingerState = FingerState.FIRST_RELEASE;

        oFingerInput.oPreviousPosX.Clear();
        oFingerInput.oPreviousPosY.Clear();
    }

    void PressFingerInput(FingerInput oFingerInput, Vector2 oPosition)
    {
        // Only a RELEASED slot can be pressed; otherwise the call asserts and leaves the state as
        // it is.
        Error.Assert(oFingerInput.eCurrentFingerState == FingerState.RELEASED);

        if (oFingerInput.eCurrentFingerState == FingerState.RELEASED)
        {
            oFingerInput.eCurrentFingerState = FingerState.FIRST_PRESS;
            oFingerInput.fPressedPositionX = oPosition.x;
            oFingerInput.fPressedPositionY = oPosition.y;
        }
    }

    void FingerPressedInput(FingerInput oFingerInput)
    {
        Error.Assert(oFingerInput.eCurrentFingerState != FingerState.RELEASED);

        // Moves FIRST_PRESS to PRESSED; PRESSED stays, so repeated calls while held change
        // nothing.
        if (oFingerInput.eCurrentFingerState == FingerState.FIRST_PRESS) oFingerInput.eCurrentFingerState = FingerState.PRESSED;
    }

    FingerInput FindFreeSlot()
    {
        // Returns null after an assert when all 15 slots are taken.
        foreach (FingerInput oFingerInput in FingersList) if (oFingerInput.bFreeSlot) return oFingerInput;
        Error.AssertText(false, " Find Free finger Slot error ");
        return null;
    }

    FingerInput FindFingerInput(int iFingerID)
    {
        // Only occupied slots match, so an ID left in a freed slot is ignored.
        foreach (FingerInput oFingerInput in FingersList) if (!oFingerInput.bFreeSlot && oFingerInput.iFingerID == iFingerID) return oFingerInput;
        return null;
    }

    // Interface
    public override void Awake()
    {
        // keep alive across scene changes
        if (!DontDestroyOnLoadMono.IsFirstInstance(this)) return;

        base.Awake();

        // Every slot starts RELEASED and free, with finger ID -1.
        for (int i = 0; i < FingersList.Length; ++i) 
        {
            FingersList[i] = new FingerInput();
            ResetFingerInput(FingersList[i]);
        }
    }

    void Update()
    {
        if (FingersList[0] == null)
        {
            Debug.LogWarning("FingersList[0] == null!");
            return;
        }

        foreach (FingerInput oFingerInput in FingersList)
        {
            if (oFingerInput != null && !oFingerInput.bFreeSlot)
            {
                // Adds each occupied slot's position before this frame's input is read, so the
                // newest history value is the previous frame's position.
                oFingerInput.oPreviousPosX.AddValue(oFingerInput.fPositionX);
                oFingerInput.oPreviousPosY.AddValue(oFingerInput.fPositionY);
            }
        }

        foreach (FingerInput oFingerInput in FingersList) if (oFingerInput != null) oFingerInput.bInCurrentFrameInputList = false;

        // Touches beyond the fifteenth are ignored.
        for (int iTouch = 0; iTouch < Mathf.Min(Input.touchCount, I_MAX_SIMULTANIOUS_TOUCHE); ++iTouch)
        {
            Touch oTouch = Input.GetTouch(iTouch);
            FingerInput oFingerInput = FindFingerInput(oTouch.fingerId);
            if (oFingerInput == null)
            {
                // Slot 0 carries ID 0 after every update, so touch finger 0 is matched to it, and
                // other new fingers get slots from 1 upward.
                oFingerInput = FindFreeSlot();
                if (oFingerInput != null)
                {
                    oFingerInput.bFreeSlot = false;
                    oFingerInput.iFingerID = oTouch.fingerId;
                }
            }

            if (oFingerInput != null)
            {
                switch (oTouch.phase)
                {
                    case TouchPhase.Began:
                        PressFingerInput(oFingerInput, oTouch.position);
                        break;

                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        FingerPressedInput(oFingerInput);
                        break;

                    case TouchPhase.Canceled:
                    case TouchPhase.Ended:
                        ReleaseFingerInput(oFingerInput);
                        break;
                }

                oFingerInput.bInCurrentFrameInputList = true;

                oFingerInput.fPositionX = oTouch.position.x;
                oFingerInput.fPositionY = oTouch.position.y;
                oFingerInput.fFrameDeltaPositionX = oTouch.deltaPosition.x;
                oFingerInput.fFrameDeltaPositionY = oTouch.deltaPosition.y;
            }
        }

        // True when touch finger 0 drove slot 0 this frame and the slot is not RELEASED; this lets
        // a lone touch act as a left click.
        bool bSingleFrameClick = FingersList[0].bInCurrentFrameInputList && (FingersList[0].eCurrentFingerState != FingerState.RELEASED);
        Vector3 oSingleFrameFingerPosition = new Vector3(FingersList[0].fPositionX, FingersList[0].fPositionY, 0);

        // Keeps slot 0 out of the forced release below; the mouse code handles its state instead.
        if (FingersList[0] != null) FingersList[0].bInCurrentFrameInputList = true;       // keep the mouse input as a finger input always active

        m_iNbTouch = 0;

        // desactive foreceful the inputs that were not updated this frame 
        foreach (FingerInput oFingerInput in FingersList)
        {
            // Untouched slots step toward release once per frame, and slots not RELEASED are
            // counted.
            if (!oFingerInput.bInCurrentFrameInputList) ReleaseFingerInput(oFingerInput);
            if (oFingerInput.eCurrentFingerState != FingerState.RELEASED) m_iNbTouch += 1;
        }

        // simulated mac  right click
        // right click on single button mouses performed with an axe
        bool bMacRightClickOnly = Mac_Left_From_Right_Click_Axe_Name != string.Empty &&  Input.GetButton(Mac_Left_From_Right_Click_Axe_Name);
        bMacRightClickOnly = false;

        bool bMouseSimClick = Input.GetMouseButton(0) || bSingleFrameClick;

        Vector3 oRealMousePosition = Input.mousePosition;
        // With touch only, slot 0 follows the finger rather than the mouse cursor.
        if (bSingleFrameClick && !Input.GetMouseButton(0)) oRealMousePosition = oSingleFrameFingerPosition;

        if( bMouseSimClick && !bMacRightClickOnly)
        {
            // When the touch drove slot 0, the loop above already advanced its state, so only a
            // mouse press is advanced here.
            if (FingersList[0].eCurrentFingerState == FingerState.RELEASED) PressFingerInput(FingersList[0], oRealMousePosition);
            else if (!bSingleFrameClick) FingerPressedInput(FingersList[0]);

            // Both branches set m_iNbTouch from slot 0 alone, replacing the count made in the
            // loop.
            m_iNbTouch = 1;
        }
        else 
        {
            ReleaseFingerInput(FingersList[0]);
            m_iNbTouch = 0;
        }

        // With touch only, the delta stored from the touch is kept; otherwise the delta is the
        // mouse movement since the last frame. It must be computed before the position is
        // overwritten below.
        if (!bSingleFrameClick || Input.GetMouseButton(0)) FingersList[0].fFrameDeltaPositionX = oRealMousePosition.x - FingersList[0].fPositionX;
        if (!bSingleFrameClick || Input.GetMouseButton(0)) FingersList[0].fFrameDeltaPositionY = oRealMousePosition.y - FingersList[0].fPositionY;
        FingersList[0].fPositionX = oRealMousePosition.x;
        FingersList[0].fPositionY = oRealMousePosition.y;
        // Slot 0 stays occupied with ID 0 after every update, which reserves it for the mouse and
        // touch finger 0.
        FingersList[0].bFreeSlot = false;
        FingersList[0].iFingerID = 0;
        
        Error.Assert(FingersList[0] != null);

        // sim touch screen, permits to use finger or mouse right clk
        if (Input.GetMouseButton(1) || Input.GetMouseButton(0) && bMacRightClickOnly)
        {
            // The down callback fires once, on the frame the button goes down; the release
            // callback fires once, on the frame it is up again.
            if( m_bRightClickPressed == false )
            {
                m_bRightClickPressed = true;

                if (m_oOnMouseRightClickDownCallBack != null) m_oOnMouseRightClickDownCallBack();
            }
        }
        else
        {
            if (m_bRightClickPressed == true && m_oOnMouseRightReleaseCallBack != null) m_oOnMouseRightReleaseCallBack();
            m_bRightClickPressed = false;
        }
    }

    public static int GetNbTouch() { return m_iNbTouch; }
    public static FingerInput GetFingerInput(int iIndex) { return FingersList[iIndex]; }
}
