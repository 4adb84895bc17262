// Engine stand-in (not Unity): the UI components the scripts hold.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class InputField : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = new Color(1, 1, 1);
	}
}
