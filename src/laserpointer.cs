/*
 * Draws a red line from lazersight to hit after this camera renders, using immediate-mode GL with
 * a shared material built from inline shader source. The line fades from opaque at the sight to
 * fully transparent at the hit point.
 */
using System;
using UnityEngine;

[Serializable]
public class laserpointer : MonoBehaviour
{
	public Transform lazersight;

	public Transform hit;

	[NonSerialized]
	public static Material lineMaterial;

	public static void CreateLineMaterial()
	{
		// Built only once and shared by every instance through the static field; the hide flags
		// keep it out of the hierarchy and out of saved scenes.
		if (null == lineMaterial)
		{
			lineMaterial = new Material("Shader \"Lines/Colored Blended\" {" + "SubShader { Pass { " + "    Blend SrcAlpha OneMinusSrcAlpha " + "    ZWrite Off Cull Off Fog { Mode Off } " + "    BindChannels {" + "      Bind \"vertex\", vertex Bind \"color\", color }" + "} } }");
			lineMaterial.hideFlags = HideFlags.HideAndDontSave;
			lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
		}
	}

	public virtual void OnPostRender()
	{
		CreateLineMaterial();
		// The pass has to be set before GL.Begin so the line is drawn with this material's alpha
		// blending.
		lineMaterial.SetPass(0);
		GL.Begin(GL.LINES);
		GL.Color(new Color(1.0f, 0, 0, 1.0f));
		GL.Vertex3(lazersight.transform.position.x, lazersight.transform.position.y, lazersight.transform.position.z);
		GL.Color(new Color(1.0f, 0, 0, 0));
		GL.Vertex3(hit.transform.position.x, hit.transform.position.y, hit.transform.position.z);
		GL.End();
	}
}
