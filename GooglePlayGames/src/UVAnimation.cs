/*
 * Scrolls the texture sideways by one full width per minute of real time, wrapping back every 60
 * seconds.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour
{
	public int materialIndex = 0;
	public string textureName = "_MainTex";
	
	void LateUpdate () 
	{
		GetComponent<Renderer>().materials[this.materialIndex].SetTextureOffset(this.textureName,
                new Vector2((Time.realtimeSinceStartup%60)/60, 0));
	}
}
