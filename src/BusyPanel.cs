/*
 * Shows a busy overlay through static Block and Unblock calls, which forward to the instance
 * stored in Awake and set its UIPanel alpha to 1 or 0.
 */
using UnityEngine;

public class BusyPanel : MonoBehaviour{

    private static BusyPanel _instance;
    private int count = 0;

    public static void Block()
    {
        // Ignored until some instance has run Awake.
        if (_instance == null) return;
        _instance._Block();
    }

    public static void Unblock()
    {
        if (_instance == null) return;
        _instance._Unblock();
    }

    void Awake()
    {
        _instance = this;
    }

    void Start(){
    }

    private void _Block()
    {
            gameObject.SetActive(true);
            gameObject.GetComponent<UIPanel>().alpha = 1;
    }

    private void _Unblock()
    {
            gameObject.SetActive(true);
            gameObject.GetComponent<UIPanel>().alpha = 0;
    }
}
