using UnityEngine;

/// <summary>
/// Eases SmoothedValue toward Value over smoothTime seconds. The update must be called each frame
/// by the owner.
/// </summary>
public class SmoothValue {
	public delegate void SmoothValueDelegate(SmoothValue value);
	public event SmoothValueDelegate OnSmoothValueChanged;
	public float smoothTime = 1f;
	
	private float _smoothValue;
	private float _value;
	/// <summary>
	/// t is never reset, so after smoothTime seconds have passed, later changes to Value are no
	/// longer smoothed.
	/// </summary>
	private float t = 0f;
	
	public float Value {
		get { return _value; }
		set {
			_value = value;
		}
	}
	
	public float SmoothedValue {
		get { return _smoothValue; }
	}
	
	public void Update() {
		if(t < smoothTime)
		{
			// Count up the lerp via the time between frames.
			t += Time.deltaTime;
			
			// Update value based on the lerp
			_smoothValue = Mathf.Lerp(_smoothValue, _value, Mathf.InverseLerp(0, smoothTime, t));
			
			// Invoke the callback if applicable
			if(OnSmoothValueChanged != null)
				OnSmoothValueChanged(this);
		}
	}
}
