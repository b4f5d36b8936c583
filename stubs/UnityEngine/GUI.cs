/*
 * Stands in for Unity 4's immediate-mode GUI, with only the members that the game's scripts call.
 * Nothing is drawn: a field returns what the player typed, a button is true on the frame the
 * player presses its label, and what a frame shows is kept for the player's show command.
 */
using System.Collections.Generic;

namespace UnityEngine {
	public enum TextAnchor {
		UpperCenter
	}

	public class GUIStyleState {
		public Color textColor { get; set; }
	}

	public class GUIStyle {
		public Font font { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public TextAnchor alignment { get; set; }
	}

	public static class GUI {
		public static Color backgroundColor { get; set; }

		// host: the text the keyboard gives the next field, the label pressed this frame, and
		// what this frame showed
		public static string typed;
		public static string pressed;
		public static List<string> shown = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) {
			shown.Add("label " + text);
		}

		public static void Box(Rect position, string text) {
			if(text.Length > 0) shown.Add("label " + text);
		}

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) {
			if(typed != null) {
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			shown.Add("field " + text);
			return text;
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			shown.Add("button " + text);
			return text == pressed;
		}
	}
}
