using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Resource that regains one point every secondsPerPoint up to its maximum. Each instance registers
/// itself under its key in Awake.
/// </summary>
public class ResourceGenerator : MonoBehaviour
{
	[SerializeField]
	private string key = string.Empty;
	[SerializeField]
	private int maxValue = 5;
	[SerializeField]
	private float secondsPerPoint = 360;
	private float elapsed;
	private int value;
	private int currentMax;
	private static Dictionary<string, ResourceGenerator> _dict = new Dictionary<string, ResourceGenerator>();

	public static ResourceGenerator Get(string key)
	{
		return _dict[key];
	}

	public int Value
	{
		get { return value; }
		set { this.value = value; }
	}

	public int MaxValue
	{
		get { return currentMax; }
		private set { currentMax = value; }
	}

	/// <summary>
	/// Seconds until the next point; a full period while the value is at its maximum.
	/// </summary>
	public float TimeTillNext
	{
		get { return secondsPerPoint - elapsed; }
	}

	void Awake()
	{
		_dict[key] = this;
		RefreshStaminaMax();
	}

	public void RefreshStaminaMax()
	{
		MaxValue = maxValue;
	}

	void Update()
	{
		if (Value >= MaxValue)
		{
			elapsed = 0;
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed >= secondsPerPoint)
		{
			elapsed -= secondsPerPoint;
			Value++;
		}
	}
}
