/*
 * Swaps the global fog to a near, recoloured fog only while this camera renders, restoring the
 * saved values afterwards so other cameras keep the scene fog.
 */
using UnityEngine;


public class chapter2fogsetting : MonoBehaviour {
	
	private float fogend;
	private float fogstart;
	private Vector4 fogcolour;
	public Vector4 newfogcolour;

	void Start () {
		
		
	}
	void Update () {
	
	}
	void OnPreRender()
	{
		fogend = RenderSettings.fogEndDistance;
		fogstart = RenderSettings.fogStartDistance;
		fogcolour = RenderSettings.fogColor;
		
		// Fog fades between 5 and 20 units from this camera.
		RenderSettings.fogEndDistance = 20;
		RenderSettings.fogStartDistance = 5;
		RenderSettings.fogColor = newfogcolour;
	}
	void OnPostRender()
	{
		RenderSettings.fogEndDistance = fogend;
		RenderSettings.fogStartDistance = fogstart;
		RenderSettings.fogColor = fogcolour;
	}
	
	
}
