// Stand-in for the Unity engine's UI, Events and EventSystems: state only, no rendering.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	/// <summary>
	/// Keeps UI widget state only: fields hold what is set, onClick runs added listeners in order,
	/// and focus is one static object that Select sets and Deselect clears.
	/// </summary>
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Canvas : Behaviour
	{
		public float scaleFactor = 1f;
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
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public static class EventSystem
	{
		/// <summary>The selected object: the input field that has the focus.</summary>
		public static GameObject selected;
		public static void Deselect() { selected = null; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
		public TextAnchor alignment;
		/// <summary>Width of the text at a nominal character width (half the font size).</summary>
		public float preferredWidth { get { return (text ?? "").Length * fontSize * 0.5f; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		/// <summary>
		/// Setting image does nothing in this stub; in Unity it sets the target graphic, which the
		/// getter returns.
		/// </summary>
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
	}

	public class InputField : Selectable
	{
		public string text = "";
		public int characterLimit;
		public bool isFocused { get { return EventSystems.EventSystem.selected == gameObject && gameObject.activeInHierarchy; } }

		/// <summary>What typing does: the text, cut to the character limit.</summary>
		public void Type(string value)
		{
			text = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
		}
	}

	public class Scrollbar : Selectable
	{
		public float size = 1f;
	}

	public class ScrollRect : Behaviour
	{
		public float verticalNormalizedPosition;
		public Scrollbar verticalScrollbar = new Scrollbar();
	}

	public class LayoutGroup : Behaviour
	{
		public TextAnchor childAlignment;
	}

	public class VerticalLayoutGroup : LayoutGroup
	{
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

namespace UnityScript.Lang { internal class Namespace { } }
