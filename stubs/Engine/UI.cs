// Stand-in for the Unity engine: UnityEngine.UI (Text, Image, RawImage, Button); nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Base of the visible UI elements: a colour on a RectTransform.
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    [RequireComponent(typeof(RectTransform))]
    public class Image : Graphic
    {
        public enum Type { Filled }
        public enum FillMethod { Horizontal }

        private float m_FillAmount = 1f;

        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
        public bool fillClockwise { get; set; } = true;

        /// <summary>
        /// Kept within 0..1.
        /// </summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    /// <summary>
    /// A button; the host's click command invokes onClick.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class Button : MonoBehaviour
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
