/*
 * Restores the back button via the BackButtonRemove singleton, when present.
 */
using UnityEngine;

public class BackButtonEnable : MonoBehaviour{
    public void Show()
    {
        if (BackButtonRemove.Instance != null)
        {
            BackButtonRemove.Instance.restoreBack();
        }
    }
}
