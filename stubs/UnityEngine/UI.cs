// Stand-in for Unity's UI components (engine stand-in): Text, Image, Button and Slider hold their values, nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		// a UI object's transform is a RectTransform, as Unity requires it
		public RectTransform rectTransform { get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); } }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float fill = 1f;
		public Sprite sprite;
		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp01(value); }
		}
	}

	public class Selectable : Behaviour
	{
		Image img;
		public bool interactable = true;
		// the target graphic, by default the Image beside it
		public Image image {
			get { return img != null ? img : GetComponent<Image>(); }
			set { img = value; }
		}
	}

	public class Button : Selectable
	{
	}

	public class Slider : Selectable
	{
		float val;
		public float minValue = 0f;
		public float maxValue = 1f;
		public float value {
			get { return val; }
			set { val = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}
}
