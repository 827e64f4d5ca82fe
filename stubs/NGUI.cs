// Stand-in for NGUI's widgets: plain values and no drawing. Not the real NGUI.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public int numberOfSteps;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	private float _value;

	/// <summary>
	/// Setting the value runs onChange, as dragging the slider does.
	/// </summary>
	public float value
	{
		get { return _value; }
		set
		{
			_value = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIPopupList : MonoBehaviour
{
	public string value;
}

public class TweenScale : MonoBehaviour
{
}

public class EventDelegate
{
	public delegate void Callback();

	private Callback _callback;

	public EventDelegate(Callback callback)
	{
		_callback = callback;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate eventDelegate in list)
		{
			eventDelegate._callback();
		}
	}
}
