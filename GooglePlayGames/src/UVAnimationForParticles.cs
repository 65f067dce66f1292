/*
 * Gives the particle renderer's material the same one-width-per-minute sideways scroll, so at 30
 * seconds of real time the offset is 0.5.
 */
using UnityEngine;

public class UVAnimationForParticles : MonoBehaviour
{
	public int materialIndex = 0;
	public string textureName = "_MainTex";
	
	void LateUpdate () 
	{
		GetComponent<ParticleRenderer>().materials[this.materialIndex].SetTextureOffset(this.textureName,
                new Vector2((Time.realtimeSinceStartup%60)/60, 0));
	}
}
