// Stand-in for the NGUI user-interface library: labels, sprites, panels, anchors, sliders and
// buttons with only the members the scripts call, plus UIButtonMessage, which sends a button's
// message when it is clicked. Not NGUI's code.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public int depth;
}

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

/// <summary>A change of value is passed on as "OnSliderChange" to the slider's own object.</summary>
public class UISlider : MonoBehaviour
{
	private float sliderValue;

	public float value
	{
		get { return sliderValue; }
		set
		{
			if (sliderValue == value) return;
			sliderValue = value;
			gameObject.SendMessage("OnSliderChange", value, SendMessageOptions.DontRequireReceiver);
		}
	}
}

/// <summary>A button is enabled while its collider is on, so a disabled button takes no click.</summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { return collider.enabled; }
		set { collider.enabled = value; }
	}
}

/// <summary>On a click, sends functionName to the target (this object when none), and to its children when asked.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public bool includeChildren;

	void OnClick()
	{
		GameObject receiver = target ? target : gameObject;
		Send(receiver.transform);
	}

	void Send(Transform receiver)
	{
		receiver.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		if (includeChildren)
			foreach (Transform child in receiver) Send(child);
	}
}
