/*
 * Unity asset holding jump tuning values.
 */
using UnityEngine;

public class JumpParameters : ScriptableObject
{
    bool loaded = false;
    
    public float jumpPower;
    public float driftSpeed;
    public int dashLength;
    public float gravity;
    
}
