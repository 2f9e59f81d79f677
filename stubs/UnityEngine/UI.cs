// Stands in for Unity's UI components: not Unity, only what the game's scripts and the host example use.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float current;
        public float minValue, maxValue = 1;
        public event Action<float> onValueChanged;

        /// <summary>Kept between minValue and maxValue; a change calls the listeners.</summary>
        public float value
        {
            get => current;
            set
            {
                float next = Math.Clamp(value, minValue, maxValue);
                if (next == current) return;
                current = next;
                onValueChanged?.Invoke(next);
            }
        }
    }
}
