// Stand-in for NGUI, the game's UI kit: labels, sliders, textures, click listeners and the touch camera.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISlider : MonoBehaviour {
	float sliderValue;
	public float value { get { return sliderValue; } set { sliderValue = Mathf.Clamp01(value); } }
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

// Hands an OnClick message of its object on to onClick.
public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick() {
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go) {
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UICamera : MonoBehaviour {
	public static Vector2 lastTouchPosition;
}
