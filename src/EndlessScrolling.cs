/*
 * Spawns background copies under this object at growing local x offsets while the game is
 * unpaused.
 */
using UnityEngine;
using System;

public class EndlessScrolling : MonoBehaviour
{
     private CountDownTimer _timer = new CountDownTimer();

    const float speed = 2f;
 

    private Vector3 startTarget;
    private Vector3 endTarget;

    private float step;
    private float xPosition;
    public GameObject botObj;
    public GameObject botObj2;
    public GameObject topObj;
    public GameObject BG;
    float countTime;

    void Start()
    {
        _timer.Start(4f);
        countTime = 0;
    }

    void Update()
    {
        if (!Game._isPause)
        {
            // The first copy comes after 4 s, then one every 10 s. countTime steps through 0, 4,
            // …, 40, giving 11 copies at local x 4000 through 44000.
            if (_timer.isZero && countTime <= 40f)
            {
                xPosition += 4000f;

                _timer.Restart(10f);
                countTime += 4f;
                GameObject copy = UnityEngine.Object.Instantiate(BG);
                copy.transform.parent = gameObject.transform;
                copy.transform.localPosition = new Vector3(xPosition, 0f, 0f);
                copy.transform.localScale = Vector3.one;
            }
        }
       
    }
}
