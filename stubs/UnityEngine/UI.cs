// Stand-in for Unity's UI components (Unity is not on these machines): each holds its state and
// tells the renderer's stand-in (Engine.Screen) what it shows.
using System.Globalization;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        internal override string Shows() => color.ToString() == Color.white.ToString() ? null : "colour " + color;
    }

    public class Text : Graphic
    {
        public string text = "";

        internal override string Shows() => Join("\"" + text + "\"", base.Shows());

        internal static string Join(string first, string second) => second == null ? first : first + ", " + second;
    }

    public class Image : Graphic
    {
    }

    public class RawImage : Graphic
    {
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        internal override string Shows() => interactable ? null : "not interactable";
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// A plain field. In Unity, setting isOn also fires onValueChanged, but here it fires
        /// nothing.
        /// </summary>
        public bool isOn;

        internal override string Shows() => Text.Join(isOn ? "on" : "off", base.Shows());
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// Unity clamps value to minValue and maxValue (rounding it when wholeNumbers is set). This
        /// stub keeps whatever is assigned.
        /// </summary>
        public float value;

        internal override string Shows() => Text.Join("value " + value.ToString("0.##", CultureInfo.InvariantCulture), base.Shows());
    }

    public class InputField : Selectable
    {
        public string text = "";

        internal override string Shows() => Text.Join("input \"" + text + "\"", base.Shows());
    }
}
