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
		use = weatherEffect.use;
		DestinationTexture = weatherEffect.texture;
		maxAlpha = weatherEffect.maxAlpha;
		animateUVs = weatherEffect.animatedUVs;
		alpha = 0.0f;
	}
	
	public void SetAlpha(float t){
		// t runs from 0 (clear) to 1 (the layer at its most opaque).
		alpha = Mathf.Lerp(0.0f, maxAlpha, t);
	}
	
	/// <summary>
	/// Unity runs LateUpdate after every Update in the frame.
	/// </summary>
	private void LateUpdate(){
		Renderer layer = GetComponent<Renderer>();
		if(layer == null){
			return;
		}
		layer.enabled = use && alpha > 0.0f;
		if(!layer.enabled){
			return;
		}
		Material material = layer.materials[materialIndex];
		Color color = material.color;
		color.a = Mathf.Min(alpha, maxAlpha);
		material.color = color;
		// Animated layers drift slowly across.
		if(animateUVs){
			material.SetTextureOffset(textureName, new Vector2(Time.time * 0.05f, 0.0f));
		}
	}
}
