using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Source.Vehicles.Components;

namespace Scenes
{
    /// <summary>
    /// Small builders the scene files use to create their objects in place of Unity scene files.
    /// </summary>
    public static class SceneKit
    {
        #region PublicMethods

        /// <summary>
        /// A plain object, placed under parent when one is given.
        /// </summary>
        public static GameObject node(string name, Transform parent)
        {
            GameObject gameObject = new GameObject(name);
            if (parent != null)
            {
                gameObject.transform.SetParent(parent, false);
            }
            return gameObject;
        }

        /// <summary>
        /// An object with a RectTransform; inactive when active is false.
        /// </summary>
        public static GameObject panel(string name, Transform parent, bool active)
        {
            GameObject gameObject = new GameObject(name);
            gameObject.AddComponent<RectTransform>();
            if (parent != null)
            {
                gameObject.transform.SetParent(parent, false);
            }
            if (!active)
            {
                gameObject.SetActive(false);
            }
            return gameObject;
        }

        public static Text text(string name, Transform parent, string value)
        {
            Text text = panel(name, parent, true).AddComponent<Text>();
            text.text = value;
            return text;
        }

        /// <summary>
        /// A full, white image.
        /// </summary>
        public static Image image(string name, Transform parent)
        {
            return panel(name, parent, true).AddComponent<Image>();
        }

        public static RawImage rawImage(string name, Transform parent)
        {
            return panel(name, parent, true).AddComponent<RawImage>();
        }

        /// <summary>
        /// An object with an Image and a Button; onClick, when given, is added as the tap's listener.
        /// </summary>
        public static Button button(string name, Transform parent, UnityAction onClick)
        {
            GameObject gameObject = panel(name, parent, true);
            gameObject.AddComponent<Image>();
            Button button = gameObject.AddComponent<Button>();
            if (onClick != null)
            {
                button.onClick.AddListener(onClick);
            }
            return button;
        }

        /// <summary>
        /// A plain object holding a new component of type T.
        /// </summary>
        public static T add<T>(string name, Transform parent) where T : Component
        {
            return node(name, parent).AddComponent<T>();
        }

        /// <summary>
        /// The four wheel points of a car, "WheelFL", "WheelFR", "WheelRL" and "WheelRR", x to
        /// each side of it and z to its front and back.
        /// </summary>
        public static WheelsAnchors wheelsAnchors(Transform car, float x, float z)
        {
            WheelsAnchors anchors = new WheelsAnchors();
            anchors.frontLeft = wheelPoint("WheelFL", car, -x, z);
            anchors.frontRight = wheelPoint("WheelFR", car, x, z);
            anchors.rearLeft = wheelPoint("WheelRL", car, -x, -z);
            anchors.rearRight = wheelPoint("WheelRR", car, x, -z);
            return anchors;
        }

        #endregion

        private static Transform wheelPoint(string name, Transform car, float x, float z)
        {
            Transform point = node(name, car).transform;
            point.localPosition = new Vector3(x, 0.35f, z);
            return point;
        }
    }
}
