/*
 * Animates a water material every frame, in the editor as well, by turning its wave speed and wave
 * scale into a texture offset that wraps between zero and one.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour {
		
		// Update is called once per frame
		void Update () {
			Renderer renderer = GetComponent<Renderer>();
			if (!renderer)
				return;
			
			// Writing to sharedMaterial changes every renderer that uses this material.
			Material mat = renderer.sharedMaterial;
			if (!mat)
				return;
			
			Vector4 waveSpeed = mat.GetVector("WaveSpeed");
			float waveScale = mat.GetFloat ("_WaveScale");
			
			float t = (Time.time/20.0f);
			
			// Repeat wraps each value into [0,1): with speed 2, scale 0.1 and Time.time 100, t is
			// 5 and 2*5*0.1 = 1.0, which wraps to 0.
			Vector4 offsetClamped = new Vector4 (Mathf.Repeat(waveSpeed.x * t * waveScale,1.0f), Mathf.Repeat(waveSpeed.y * t * waveScale,1.0f),
												Mathf.Repeat(waveSpeed.z * t * waveScale,1.0f), Mathf.Repeat(waveSpeed.w * t * waveScale,1.0f));
	        mat.SetVector( "_WaveOffset", offsetClamped );
		}
	}
}
