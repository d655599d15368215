/*
 * Runs a timed boost. Each instance registers itself under its key in Awake. Once full time is
 * positive, Update starts a coroutine that adds one to time each second. fullTimeProtected freezes
 * the duration when counting starts, and TimeToFinish is measured against that snapshot. When no
 * time remains, Update stops the coroutine, zeroes time, value and full time, and invokes
 * OnValueChanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BoostTime : MonoBehaviour
{
    [SerializeField]
    private int _value;
    [SerializeField]
    private float fullTime = 60;
    [SerializeField]
    private string key = string.Empty;
    [SerializeField]
    private bool save = true;
    public float time;
    public UnityEvent OnValueChanged;
    public bool isEnable;
    public float offset;
    private bool countingDown;
    /// <summary>
    /// Copy of fullTime taken only while not counting, so setting FullTime during a countdown does
    /// not move its end point.
    /// </summary>
    private float fullTimeProtected;
    private static Dictionary<string, BoostTime> _dict = new Dictionary<string, BoostTime>();
    /// <summary>
    /// Looks up the instance registered in Awake; the dictionary indexer throws
    /// KeyNotFoundException if no instance with that key has awoken.
    /// </summary>
    public static BoostTime Get(string key)
    {
        return _dict[key];
    }
    public  int Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }
    public float TimeToFinish
    {
        get
        {
            return fullTimeProtected - time;
        }
    }
    public float FullTime
    {
        get
        {
            return fullTime;
        }
        set
        {
            fullTime = value;
        }
    }

    void Awake()
    {
        // Uses assignment rather than Add, so a later instance with the same key replaces the
        // earlier one.
        _dict[key] = this;
    }

    void Update()
    {

        // Refreshing the snapshot only while idle lets a new FullTime take effect at the start of
        // the next countdown.
        if (!countingDown)
        {
            fullTimeProtected = fullTime;
        }
        // Example: fullTime 60 and time 0 give 60, so the boost turns on; after 60 ticks
        // TimeToFinish is 0 and the else branch resets.
        if (TimeToFinish > 0)
        {
            isEnable = true;
            if (!countingDown)
            {
                countingDown = !countingDown;
                StartCoroutine("CountDown");
            }
            if (time >= fullTimeProtected)
            {
                StopCoroutine("CountDown");
                time = 0.0f;
                _value = 0;
                fullTime = 0;
                isEnable = false;
                countingDown = false;
                OnValueChanged.Invoke();
                fullTimeProtected = fullTime;
            }
            if (TimeToFinish < 0)
            {
                StopCoroutine("CountDown");
                time = 0.0f;
                _value = 0;
                fullTime = 0;
                isEnable = false;
                countingDown = false;
                OnValueChanged.Invoke();
                fullTimeProtected = fullTime;
            }
        }
        else
        {
            // This branch runs on every frame with nothing left, idle frames included, so
            // OnValueChanged is invoked on each such frame.
            StopCoroutine("CountDown");
            time = 0.0f;
            _value = 0;
            fullTime = 0;
            isEnable = false;
            countingDown = false;
            OnValueChanged.Invoke();
            fullTimeProtected = fullTime;
        }

    }
    /// <summary>
    /// Counts whole seconds of scaled time and ends once countingDown is cleared.
    /// </summary>
    IEnumerator CountDown()
    {
        while (countingDown)
        {
            yield return new WaitForSeconds(1.0f);

            time += 1.0f;
        }

    }
}
