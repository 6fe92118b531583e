/*
 * Declares an empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;
using TMPro;

public class LevelPreview : MonoBehaviour
{
}
