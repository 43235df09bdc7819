// Stand-in of Unity's UI (UnityEngine.UI): text, raw image, button, slider and dropdown, kept as values and never drawn.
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

		// Held within minValue and maxValue.
		public float value
		{
			get => m_Value;
			set => m_Value = Mathf.Clamp(value, minValue, maxValue);
		}
	}

	public class Dropdown : MonoBehaviour
	{
		public int value;
	}
}
