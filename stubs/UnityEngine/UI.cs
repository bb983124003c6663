// A stand-in for the Unity engine's UI, not the engine itself: the widgets that the scripts in src/
// hold, each with the handler that the host wires to it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Action onClick;
    }

    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class InputField : Component
    {
        public string text { get; set; } = "";
        public Action<string> onEndEdit;
    }

    public class Dropdown : Component
    {
        public int value { get; set; }
        public List<string> options = new List<string>();
        public Action<int> onValueChanged;
    }
}
