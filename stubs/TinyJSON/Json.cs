// Stand-in for TinyJSON's Json: encodes with System.Text.Json.
using System.Text.Json;

namespace TinyJSON
{
	public static class Json
	{
		public static string Encode(object data)
		{
			return JsonSerializer.Serialize(data);
		}
	}
}
