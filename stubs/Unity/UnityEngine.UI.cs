// Stand-in for UnityEngine.UI, Unity's UI package: the Text and InputField members that src/ uses.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color;
	}

	public class InputField : Component
	{
		public string text = "";
	}
}
