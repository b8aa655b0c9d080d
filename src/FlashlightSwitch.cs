/*
 * Keeps a cached on flag in step with the sibling Light's enabled state, and Toggle flips both
 * together.
 */
using UnityEngine;

public class FlashlightSwitch: MonoBehaviour 
{
	private Light _light;

	private bool on;

	void Awake()
	{
		_light = GetComponent(typeof(Light)) as Light;
		on = _light.enabled;
	}

	public bool On 
	{
		get { return on; }
		set 
		{
			on = value;
			_light.enabled = value;
		}
	}

	public void Toggle()
	{
		On = !On;
	}
}
