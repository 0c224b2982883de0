// Stand-in for Unity's UI (UnityEngine.UI), its event system and UnityEvent. Nothing is drawn:
// the values the scripts set (fill, alpha, text, interactable, slider value) are kept for a host.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (Action a in listeners.ToArray()) a();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class CanvasRenderer
    {
        internal float alpha = 1;
        public float GetAlpha() => alpha;
    }

    public class Graphic : UIBehaviour
    {
        public readonly CanvasRenderer canvasRenderer = new CanvasRenderer();
        int fade;

        /// <summary>Fades the alpha to the target over the duration, in real or scaled time.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            float from = canvasRenderer.alpha, elapsed = 0;
            int mine = ++fade;
            if (duration <= 0) { canvasRenderer.alpha = alpha; return; }
            Engine.updaters.Add(() =>
            {
                if (destroyed || mine != fade) return false;
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                canvasRenderer.alpha = from + (alpha - from) * Mathf.Clamp01(elapsed / duration);
                return elapsed < duration;
            });
        }
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : UIBehaviour
    {
        public float value;
    }
}
