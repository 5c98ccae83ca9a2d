// Stand-in for the Unity engine (not rebuilt): Input, mouse button 0 only, set by the host through
// EngineHost.SetMouse.
namespace UnityEngine
{
    public class Input
    {
        static bool nextPressed;
        static bool pressed;
        static bool wasPressed;

        public static Vector3 mousePosition { get; private set; }

        internal static void Set(Vector3 position, bool isPressed)
        {
            // The position applies at once and the button only at NextFrame; Unity updates both at
            // frame start.
            mousePosition = position;
            nextPressed = isPressed;
        }

        internal static void NextFrame()
        {
            wasPressed = pressed;
            pressed = nextPressed;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed && !wasPressed;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !pressed && wasPressed;
        }
    }
}
