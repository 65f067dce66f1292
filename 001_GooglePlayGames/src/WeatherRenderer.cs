using UnityEngine;

public class WeatherRenderer : MonoBehaviour {
	public int materialIndex = 0;
	public string textureName;
	public bool animateUVs = false;
	
	private float maxAlpha;
	/// <summary>
	/// alpha starts at zero and use starts false until something changes them.
	/// </summary>
	private float alpha = 0.0f;
	private bool use = false;
	
	public void Init(WorldDrumEnvironmentDefinition.WeatherEffect weatherEffect){
	}
	
	public void SetAlpha(float t){
	}
	
	/// <summary>
	/// Unity runs LateUpdate after every Update in the frame.
	/// </summary>
	private void LateUpdate(){
	}
}
