// Stand-in of Unity's UI (UnityEngine.UI): text, raw image, button, slider and dropdown, kept as values and never drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
		public Color color = Color.white;
	}

	public class Button : MonoBehaviour
	{
		public void Select() => EngineHost.selectedButton = this;
	}

	public class Slider : MonoBehaviour
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		[SerializeField] float m_Value;

		public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();

		// Held within minValue and maxValue; a change calls the listeners with the new value.
		public float value
		{
			get => m_Value;
			set
			{
				float clamped = Mathf.Clamp(value, minValue, maxValue);
				if (clamped != m_Value)
				{
					m_Value = clamped;
					onValueChanged.Invoke(clamped);
				}
			}
		}
	}

	public class Dropdown : MonoBehaviour
	{
		public int value;
	}
}
