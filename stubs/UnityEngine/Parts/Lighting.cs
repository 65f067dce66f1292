// Stand-in for Unity's lights, fog and lightmap settings and Graphics: they keep their values and light or draw nothing.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public LightmappingMode lightmapping { get; set; } = LightmappingMode.Realtime;
	}

	public enum LightmappingMode
	{
		Realtime = 4
	}

	public static class RenderSettings
	{
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
	}

	public enum FogMode
	{
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
	}

	public static class Graphics
	{
		public static void SetRenderTarget(RenderTexture rt)
		{
		}
	}
}
