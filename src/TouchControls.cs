using UnityEngine;

/// <summary>
/// The player's touch input in play: a press jumps, holding it past glideDelay glides until release,
/// and a second touch (the right button) dashes. GamePlayUIState switches it with the static enabled.
/// </summary>
public class TouchControls : MonoBehaviour
{
	public float glideDelay = 0.25f;
	float _pressTime;
	bool _gliding;
	static bool _enabled;

	public static new bool enabled
	{
		get { return _enabled; }
		set { _enabled = value; }
	}

	void Update()
	{
		PlayerController player = PlayerController.instance;
		if (player == null)
		{
			return;
		}
		bool held = enabled && (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space));
		if (held && (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space)))
		{
			_pressTime = Time.time;
			player.Jump();
		}
		bool glide = held && Time.time - _pressTime >= glideDelay;
		if (glide != _gliding)
		{
			_gliding = glide;
			if (glide)
			{
				player.StartGlide();
			}
			else
			{
				player.EndGlide();
			}
		}
		if (enabled && Input.GetMouseButtonDown(1))
		{
			player.Dash();
		}
	}
}
