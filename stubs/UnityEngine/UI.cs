// Stand-in for the Unity engine's UI, Events and EventSystems: state only, no rendering.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public float scaleFactor = 1f;
		public RenderMode renderMode;
		public int sortingOrder;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public class EventSystem : MonoBehaviour
	{
		/// <summary>The selected object: the input field that has the focus.</summary>
		public static GameObject selected;
		public static EventSystem current { get { return null; } }
		public static void Deselect() { selected = null; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
		public TextAnchor alignment;
		public FontStyle fontStyle;
		public bool supportRichText = true;
		/// <summary>Width of the text at a nominal character width (half the font size).</summary>
		public float preferredWidth { get { return (text ?? "").Length * fontSize * 0.5f; } }
		public float preferredHeight { get { return fontSize * (1 + (text ?? "").Split('\n').Length - 1); } }
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Sprite overrideSprite;
		public Type type;
		public float fillAmount = 1f;
		public bool preserveAspect;
		public void SetNativeSize() { }
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return GetComponent<Image>(); } set { } }
		/// <summary>Gives this object the focus.</summary>
		public virtual void Select() { EventSystems.EventSystem.selected = gameObject; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		internal override Component CloneFor(GameObject owner)
		{
			Button b = (Button)base.CloneFor(owner);
			b.onClick = new ButtonClickedEvent();
			return b;
		}
	}

	public class Toggle : Selectable
	{
		public bool isOn;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
	}

	public class InputField : Selectable
	{
		public string text = "";
		public int characterLimit;
		public Text textComponent;
		public Graphic placeholder;
		public UnityEvent<string> onValueChanged = new UnityEvent<string>();
		public UnityEvent<string> onEndEdit = new UnityEvent<string>();
		public bool isFocused { get { return EventSystems.EventSystem.selected == gameObject && gameObject.activeInHierarchy; } }
		public void ActivateInputField() { Select(); }
		public void DeactivateInputField() { if (isFocused) EventSystems.EventSystem.Deselect(); }

		/// <summary>What typing does: the text, cut to the character limit, and onValueChanged.</summary>
		public void Type(string value)
		{
			text = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
			onValueChanged.Invoke(text);
		}
	}

	public class Scrollbar : Selectable
	{
		public float size = 1f;
		public float value;
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public float verticalNormalizedPosition;
		public float horizontalNormalizedPosition;
		public Scrollbar verticalScrollbar = new Scrollbar();
	}

	public class LayoutGroup : Behaviour
	{
		public TextAnchor childAlignment;
	}

	public class VerticalLayoutGroup : LayoutGroup
	{
		public float spacing;
	}

	public class HorizontalLayoutGroup : LayoutGroup
	{
		public float spacing;
	}

	public class CanvasScaler : Behaviour
	{
		public Vector2 referenceResolution = new Vector2(640, 1136);
	}
}

namespace UnityEngine.Networking { internal class Namespace { } }
namespace UnityEngine.Purchasing { internal class Namespace { } }
namespace UnityEngine.Purchasing.Security { internal class Namespace { } }
namespace UnityEngine.SceneManagement { internal class Namespace { } }

namespace UnityScript.Lang
{
	/// <summary>Stand-in for UnityScript's extension helpers.</summary>
	public static class Extensions
	{
		public static int get_length(Array a) { return a.Length; }
	}
}
