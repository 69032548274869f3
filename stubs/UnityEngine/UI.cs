// A plain stand-in for the Unity engine's UI and event system: the components the scripts use, with
// the state that they read and write. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();

			public void AddListener(Action call)
			{
				calls.Add(call);
			}

			public void Invoke()
			{
				foreach (Action call in calls.ToArray()) call();
			}
		}
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class VerticalLayoutGroup : MonoBehaviour { }

	public class ContentSizeFitter : MonoBehaviour { }

	public class ToggleGroup : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData { }
}
