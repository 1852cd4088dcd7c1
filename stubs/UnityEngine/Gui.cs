// Stand-in for UnityEngine.GUI: nothing is drawn and no one clicks an immediate-mode button.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button (Rect position, string text) { return false; }
	}
}
