// Stand-in for the Unity engine's UI, event and EventSystems parts: Text, Image, Button, Outline,
// VerticalLayoutGroup, Dropdown, ILayoutElement, UnityEvent, and the pointer handler interfaces the host's input
// reaches (a Button is a click handler).
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        float preferredWidth { get; }
    }

    public class Graphic : Behaviour
    {
        [SerializeField] Color m_Color = Color.white;
        public Color color { get => m_Color; set => m_Color = value; }
    }

    public class Text : Graphic, ILayoutElement
    {
        [SerializeField] string m_Text = "";
        [SerializeField] int m_FontSize = 28;
        [SerializeField] Font m_Font = new Font { name = "LegacyRuntime" };
        public string text { get => m_Text; set => m_Text = value ?? ""; }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        public Font font { get => m_Font; set => m_Font = value; }
        /// <summary>
        /// Width is estimated as half the font size per character, so "Play" at size 28 gives 4 ×
        /// 28 × 0.5 = 56; Unity's Text measures the real glyphs of its font instead.
        /// </summary>
        public float preferredWidth => text.Length * fontSize * 0.5f;
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Material m_Material;
        [SerializeField] float m_FillAmount = 1;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Material material { get => m_Material; set => m_Material = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = value; }
    }

    public class Outline : Behaviour { }

    /// <summary>Stands the active children one under another, spacing apart (elements have no height here).</summary>
    public class VerticalLayoutGroup : Behaviour
    {
        [SerializeField] float m_Spacing;
        public float spacing { get => m_Spacing; set => m_Spacing = value; }
        internal override void EngineUpdate(float deltaTime)
        {
            float y = 0;
            foreach (var child in transform.children)
                if (child.gameObject.activeSelf) { child.localPosition = new Vector3(child.localPosition.x, y); y -= spacing; }
        }
    }

    public struct SpriteState
    {
        public Sprite pressedSprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        [SerializeField] Transition m_Transition = Transition.ColorTint;
        [SerializeField] SpriteState m_SpriteState;
        public Transition transition { get => m_Transition; set => m_Transition = value; }
        public SpriteState spriteState { get => m_SpriteState; set => m_SpriteState = value; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        readonly ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick => m_OnClick;
        public void OnPointerClick(PointerEventData eventData)
        {
            // Any click runs the listeners here whenever the button is enabled and its object is
            // active; Unity's Button also ignores every pointer button but the left one and does
            // nothing while the button is not interactable.
            if (enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        readonly List<OptionData> m_Options = new List<OptionData>();
        public List<OptionData> options => m_Options;
        public int value { get; set; }
        public void ClearOptions() { options.Clear(); value = 0; }
        public void AddOptions(List<string> texts) { foreach (var t in texts) options.Add(new OptionData(t)); }
    }
}
