// Stands in for NGUI (a paid Unity plug-in): event delegates, buttons and toggles, as NGUI runs them on a tap.
using System;
using System.Collections.Generic;
using UnityEngine;

// A script and the name of its method to call.
[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate() { }

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.target.GetType().GetMethod(d.methodName).Invoke(d.target, null);
	}
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public Color defaultColor = new Color(1, 1, 1, 1);
	public Color hover;
	public Color pressed;

	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = defaultColor;
	}

	public void OnClick()
	{
		if (!enabled) return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool state;

	// A toggle turning on turns off the rest of its group; each change runs onChange with current set.
	public bool value
	{
		get { return state; }
		set
		{
			if (state == value) return;
			state = value;
			if (value && group != 0)
			{
				foreach (UIToggle other in FindObjectsOfType<UIToggle>())
				{
					if (other != this && other.group == group) other.value = false;
				}
			}
			UIToggle previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}

	// A click does not turn off a toggle of a group.
	public void OnClick()
	{
		if (enabled && !(group != 0 && state)) value = !state;
	}
}
