/*
 * Keeps one persistent instance that temporarily hides a back button, and any later copy destroys
 * itself in Awake. hideBack deactivates the button and starts a two-second countdown in Update,
 * after which the button reappears; restoreBack brings it back early and resets the countdown.
 */
using UnityEngine;

public class BackButtonRemove : MonoBehaviour {
    public static BackButtonRemove Instance = null;

    public GameObject backButton;

    /// <summary>
    /// True while the button is hidden by this component; restoreBack and the countdown act only
    /// then.
    /// </summary>
    private bool active;
    private float resetTime = 2.0f;

    void Awake()
    {
        if (Instance != null)
        {
            DestroyImmediate(this);
            return;
        }

        DontDestroyOnLoad(this);
        Instance = this;
    }

    public void hideBack()
    {
        if (backButton.activeSelf)
        {
            backButton.SetActive(false);
            active = true;
        }
    }

    /// <summary>
    /// Restores only a button this component hid, and sets resetTime back to 2 seconds.
    /// </summary>
    public void restoreBack()
    {
        Debug.Log("RestoreBack Started");
        if (active)
        {
            backButton.SetActive(true);
            active = false;
            resetTime = 2.0f;
        }
    }

    void Update()
    {
        if (active)
        {
            resetTime -= Time.deltaTime;
            if (resetTime < 0)
            {
                backButton.SetActive(true);
                active = false;
                resetTime = 2.0f;
            }
        }
    }
}
