using UnityEngine;

/// <summary>
/// Alternates two objects. After an initial delay of timeA, every 0.3 s it shows obj1 and hides
/// obj2, or the reverse, depending on defaultValue.
/// </summary>
public class Snake : MonoBehaviour {

    [SerializeField]
    private GameObject obj1;

    [SerializeField]
    private GameObject obj2;

    [SerializeField]
    private bool defaultValue;

    [SerializeField]
    private float timeA;

    private CountDownTimer timer = new CountDownTimer();

    private void Start()
    {
        timer.Start(timeA);
    }

    private void Update()
    {
        if (timer.isZero)
        {
            timer.Restart(0.3f);

            if (defaultValue)
            {
                obj1.SetActive(true);
                obj2.SetActive(false);
            }
            else
            {
                obj1.SetActive(false);
                obj2.SetActive(true);
            }

            // The flag is flipped after it is used, so the first switch follows the inspector
            // value and each later switch takes the other branch.
            if (defaultValue)
            {
                defaultValue = false;
            }else
            {
                defaultValue = true;
            }
            
        }
    }
}
