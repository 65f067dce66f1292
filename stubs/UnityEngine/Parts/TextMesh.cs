// Stand-in for Unity's UnityEngine.TextMesh and Font: the text is kept, nothing is drawn.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class Font : Object
	{
	}
}
