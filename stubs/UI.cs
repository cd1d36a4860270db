// Stand-in for Unity's UI module (UnityEngine.UI): Text, Button and Image keep their values;
// nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}
