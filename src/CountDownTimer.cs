/*
 * Countdown built on a CountUpTimer: it stores a start value and reports the remainder as start
 * minus elapsed, clamped at zero. For example, Start(3) read after 1.2 seconds gives 1.8, and read
 * after 5 seconds gives 0. Stop and Reset zero the start value, so current reads 0 afterwards.
 */
using UnityEngine;
using System;

public class CountDownTimer
{
	float _startTime;
	
	CountUpTimer _countUpTimer;
	
	public float startTime
	{
		get
		{
			return _startTime;
		}
	}
	
	public bool isRunning
	{
		get
		{
			return _countUpTimer.isRunning;
		}
	}
	
	public float current
	{
		get
		{
			return Mathf.Max (0, _startTime - _countUpTimer.elapsed);
		}
	}
	
	public bool isZero
	{
		get
		{
			return current <= 0;
		}
	}

	public CountDownTimer(Func<float> time = null)
	{
		_countUpTimer = new CountUpTimer (time);
	}
	
	public static CountDownTimer StartNew(float startTime, Func<float> time = null)
	{
		CountDownTimer countDownTimer = new CountDownTimer (time);
		countDownTimer.Start (startTime);
		
		return countDownTimer;
	}
	
	public void Start(float startTime)
	{
		_startTime = startTime;
		_countUpTimer.Start ();
	}
	
	public void Stop()
	{
		_startTime = 0;
		_countUpTimer.Stop ();
	}
	
	public void Reset()
	{
		_startTime = 0;
		_countUpTimer.Reset ();
	}

	public void Restart(float time)
	{
		Reset ();
		Start (time);
	}
}
