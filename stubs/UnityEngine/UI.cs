// Stand-in for the Unity engine's uGUI and event system (not Unity): the UI components hold their values;
// a button's click is its onClick.Invoke(), called by the host.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				call();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Outline : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
