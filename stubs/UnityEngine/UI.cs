// A stand-in for the Unity engine's UI and events: texts, images and sliders keep plain fields, and a
// slider's value stays within its range and fires onValueChanged only when it changes.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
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
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		public float minValue, maxValue = 1;
		public SliderEvent onValueChanged = new SliderEvent();
		float _value;

		public float value
		{
			get { return _value; }
			set
			{
				float v = value < minValue ? minValue : value > maxValue ? maxValue : value;
				if (v == _value) return;
				_value = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
