/*
 * Holds static values that persist across scenes; the component has no instance state.
 */
using UnityEngine;

public class StaticValues : MonoBehaviour
{
    public static string userName;
    public static string password;
    public static string TransferCode;
    public static string _displayName;

    public static int PlayerHp;
    public static string currentStage;

    public static bool isPause;
}
