// Stand-in for JsonFx's JsonWriter (Pathfinding.Serialization.JsonFx): System.Text.Json writes the public fields and properties.
using System.Text.Json;

namespace Pathfinding.Serialization.JsonFx
{
	public static class JsonWriter
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string Serialize(object value)
		{
			return JsonSerializer.Serialize(value, options);
		}
	}
}
