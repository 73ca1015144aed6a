// Stand-in for the Unity engine (host, not rebuilt): Canvas and the UI components (no drawing; Button presses come from Stubs.Engine.Click).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform => transform as RectTransform;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public virtual bool IsInteractable() => interactable;
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		[SerializeField] float m_MinValue, m_MaxValue = 1, m_Value;
		public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value); } }
		public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); } }
		public float value { get => m_Value; set => Set(value); }

		// As Unity: the value is kept within [minValue, maxValue] and a change notifies the listeners.
		void Set(float v)
		{
			v = Mathf.Clamp(v, m_MinValue, m_MaxValue);
			if (v == m_Value) return;
			m_Value = v;
			onValueChanged.Invoke(v);
		}
	}
}
