/*
 * Hides the back button via the BackButtonRemove singleton, when present.
 */
using UnityEngine;

public class BackButtonDisable : MonoBehaviour{

    public void Hide()
    {
        if (BackButtonRemove.Instance != null)
        {
            BackButtonRemove.Instance.hideBack();
        }
    }
}
