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

	/// <summary>
	/// The texture the layer shows.
	/// </summary>
	public Texture2D DestinationTexture;

	public float Alpha
	{
		get { return alpha; }
		set { alpha = value; }
	}

	public float MaxAlpha
	{
		get { return maxAlpha; }
		set { maxAlpha = value; }
	}

	/// <summary>
	/// Shows the texture of that name on the layer's material.
	/// </summary>
	public void SetTexture(string textureName)
	{
		this.textureName = textureName;
	}
	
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
