// Stand-in for Unity's TouchScreenKeyboard: the on-screen keyboard as state; the start or a test types into it and closes it.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool active { get; set; }

		/// <summary>The keyboard opened last, for the start or a test to type into.</summary>
		public static TouchScreenKeyboard current { get; private set; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline)
		{
			TouchScreenKeyboard keyboard = new TouchScreenKeyboard();
			keyboard.text = text;
			keyboard.active = true;
			current = keyboard;
			return keyboard;
		}
	}
}
