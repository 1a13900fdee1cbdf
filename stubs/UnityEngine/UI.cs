// Stand-in for the Unity engine's UI: an Image with a colour and a Text with its text.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color { get; set; }
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}
}
