/*
 * Stands in for Unity 4's engine: input, time and screen, with only the members that the game's
 * scripts call. The player sets what the input gives for one frame.
 */
namespace UnityEngine {
	public enum TouchPhase {
		Began
	}

	public enum KeyCode {
		None,
		Escape
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		// host: the touch, mouse press and key of the coming frame
		public static Touch[] touches = new Touch[0];
		public static bool mouseDown;
		public static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == keyDown;
		}
	}

	public static class Time {
		// Each frame stands for a fixed 0.02 s.
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen {
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
	}
}
