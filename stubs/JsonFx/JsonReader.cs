// Stand-in for JsonFx's JsonReader (Pathfinding.Serialization.JsonFx): System.Text.Json fills the public fields and properties named by the keys.
using System.Text.Json;

namespace Pathfinding.Serialization.JsonFx
{
	public static class JsonReader
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, options);
		}
	}
}
