using UnityEngine;

public class Error : MonoBehaviour {

    public static void AssertText(bool bExpression, string assertString)
    {
#if UNITY_EDITOR
        if (!bExpression)
        {
            lainage.stack_trace._StackTrace st = new lainage.stack_trace._StackTrace();
            Debug.LogError("Assert:" + assertString + "\n" + st.GetDiagnosticsInformation());
            Debug.Break();
        }
#endif
    }

    public static void Assert(bool bExpression)
    {
        AssertText(bExpression, "");
    }
}
