// Stand-in for Unity's engine: the UI components (UnityEngine.UI, Canvas, CanvasGroup, IMGUI's GUI) as value holders.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;

        // Nothing is drawn, so there is no mesh to rebuild.
        public void FontTextureChanged() { }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value;
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Scrollbar : Selectable
    {
        public float value;
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public string text = "";
        public int caretPosition;

        // No keyboard focus here: the host types by setting text.
        public void ActivateInputField() { }
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    // Immediate-mode GUI: nothing is drawn, but what OnGUI drew in the last frame is kept for the host to print (the player
    // clears it before OnGUI); a button reports a left click released inside its rect (top-left origin).
    public static class GUI
    {
        /// <summary>The labels, and the buttons as "[text]", that OnGUI drew in the last frame, with their rects.</summary>
        public static List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();
        public static void Label(Rect position, string text) { drawn.Add(new KeyValuePair<Rect, string>(position, text)); }
        public static bool Button(Rect position, string text)
        {
            drawn.Add(new KeyValuePair<Rect, string>(position, "[" + text + "]"));
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}
