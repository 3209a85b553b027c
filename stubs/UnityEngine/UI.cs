// Stand-in for Unity's UI, TextMeshPro, EventSystems and Events packages and for DOTween: only
// the members the game scripts and the start call. Not the packages' code.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Select has an empty body in this stub, while Unity's InputField.Select gives the field focus
    /// and activates it for typing.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDeselectHandler { void OnDeselect(BaseEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Password }
        public ContentType contentType = ContentType.Standard;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        string value = "";
        public string text
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }
        public void Select() { }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public List<OptionData> options = new List<OptionData>();
        /// <summary>
        /// value is a plain field in this stub, so setting it neither refreshes the shown caption
        /// nor raises onValueChanged, as setting Unity's Dropdown.value does.
        /// </summary>
        public int value;
        public void ClearOptions() { options.Clear(); value = 0; }
        public void AddOptions(List<string> names) { foreach (var n in names) options.Add(new OptionData(n)); }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
        /// <summary>The width the text needs: a fixed advance a character.</summary>
        public float preferredWidth => text.Length * 10f;
    }
}

// The scripts import these namespaces and call nothing in them; C# knows a namespace only by a
// type in it, so each holds one empty type.
namespace DG { public static class DOTweenModule { } }
namespace DG.Tweening { public static class DOTween { } }
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.Audio { public class AudioMixer { } }
namespace UnityEngine
{
    public struct Quaternion { }
    public static class Random { }
}
