/*
 * Holds a reference to a text label for other code to set.
 */
using UnityEngine;
using TMPro;


public class ParameterDisplay : MonoBehaviour 
{
    public TextMeshProUGUI m_oText;
}
