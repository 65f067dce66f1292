/*
 * Round-trips parsed JSON through ToString and a second parse, checking that numbers, escapes,
 * booleans and nested objects survive.
 */
using SimpleJSON;
using Xunit;

public class SimpleJSONTests
{
	[Fact]
	public void ParsedTextSerialisesAndParsesBackToTheSameValues()
	{
		JSONNode node = JSON.Parse("{\"a\":[1,2.5,\"x\\\"y\\n\",true],\"b\":{\"c\":\"d\"}}");

		JSONNode again = JSON.Parse(node.ToString());

		Assert.Equal(1, again["a"][0].AsInt);
		Assert.Equal(2.5f, again["a"][1].AsFloat);
		Assert.Equal("x\"y\n", again["a"][2].Value);
		Assert.True(again["a"][3].AsBool);
		Assert.Equal("d", again["b"]["c"].Value);
		// A missing key is checked with ==, which SimpleJSON's node overloads, rather than with
		// Assert.Null.
		Assert.True(again["missing"] == null);
	}
}
