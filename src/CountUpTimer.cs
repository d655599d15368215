using UnityEngine;
using System;

/// <summary>
/// Stopwatch on a given clock (Time.time when none is given).
/// </summary>
public class CountUpTimer
{
	Func<float> _time;
	float _startTime;
	float _elapsed;
	bool _isRunning;

	public bool isRunning
	{
		get
		{
			return _isRunning;
		}
	}

	public float elapsed
	{
		get
		{
			return _isRunning ? _elapsed + _time () - _startTime : _elapsed;
		}
	}

	public CountUpTimer(Func<float> time = null)
	{
		_time = time ?? (() => Time.time);
	}

	public void Start()
	{
		if (!_isRunning)
		{
			_startTime = _time ();
			_isRunning = true;
		}
	}

	public void Stop()
	{
		_elapsed = elapsed;
		_isRunning = false;
	}

	/// <summary>
	/// Stops and zeroes the timer.
	/// </summary>
	public void Reset()
	{
		_elapsed = 0;
		_isRunning = false;
	}
}
