// Stand-in for the Unity engine (host, not rebuilt): Canvas and the UI components (no drawing; Button presses come from Stubs.Engine.Click).
using System;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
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
		float m_MaxValue = 1, m_Value;
		public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); } }
		public float value { get => m_Value; set => Set(value); }

		// As Unity: the value is kept within [0, maxValue] and a change notifies the listeners.
		void Set(float v)
		{
			v = Mathf.Clamp(v, 0, m_MaxValue);
			if (v == m_Value) return;
			m_Value = v;
			onValueChanged.Invoke(v);
		}
	}
}
