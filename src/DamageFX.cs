/*
 * Component whose Start and Update hooks contain no code.
 */
using UnityEngine;

public class DamageFX : MonoBehaviour
{

	void Start ()
    {
    }
	
	void Update ()
    {
	
	}
}
