// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// nothing is drawn; colours, alphas, selection and button clicks are kept as state. Only the
// members that the scripts in src/ call. Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() => current = this;

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.UI
{
    public class CanvasRenderer
    {
        float alpha = 1;
        public void SetAlpha(float value) => alpha = value;
        public float GetAlpha() => alpha;
    }

    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        /// <summary>Moves the canvas renderer's alpha linearly to alpha over duration seconds of frames.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) =>
            StartCoroutine(Fade(canvasRenderer.GetAlpha(), alpha, duration, ignoreTimeScale));

        IEnumerator Fade(float from, float to, float duration, bool ignoreTimeScale)
        {
            for (float t = 0; t < duration;)
            {
                yield return null;
                t += ignoreTimeScale ? Time.fixedDeltaTime : Time.deltaTime;
                canvasRenderer.SetAlpha(Mathf.Lerp(from, to, t / duration));
            }
            canvasRenderer.SetAlpha(to);
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
