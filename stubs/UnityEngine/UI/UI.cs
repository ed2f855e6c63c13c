// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): images, texts, buttons
// whose onClick the host invokes, and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Material material = new Material();
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		public void SetNativeSize()
		{
			// Sets the size straight to the sprite's pixel rect in this stub, leaving anchors
			// unchanged, unlike Unity, which also scales by pixels per unit and sets anchors.
			if (sprite != null && transform is RectTransform rect)
				rect.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		internal override Component copy()
		{
			Button b = (Button)base.copy();
			b.onClick = new ButtonClickedEvent();
			return b;
		}

		public class ButtonClickedEvent : UnityEvent {}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}
