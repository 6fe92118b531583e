/*
 * On disable, sets _EnvColor to black on each listed material. On enable, SetAmbientEnvColor runs
 * at once if the map is loaded; otherwise it runs on the map-loaded event and then unsubscribes.
 */
using UnityEngine;

public class MaterialEnvColor : MonoBehaviour
{
	public Material[] m_oMaterialList;
	
	public const float F_ENIRONNEMENT_COLOR_INFLUENCE = 0.15f;
	public void OnEnable()
	{
		if( MapManager.m_bIsMapLoaded )
		{
			SetAmbientEnvColor();
		}
		else
		{
			MapManager.m_sOnMapLoaded += SetAmbientEnvColor;
		}
	}
	
	public void OnDisable()
	{
		ResetAmbientColor();
	}
	
	public void SetAmbientEnvColor()
	{
		MapManager.m_sOnMapLoaded -= SetAmbientEnvColor;
	}
	
	public void ResetAmbientColor()
	{
		foreach( Material mat in m_oMaterialList )
		{
			mat.SetColor("_EnvColor", Color.black);
		}
	}
}
