/*
 * Stretches the barrier by meta level: level 5 gives scale x 2 and y 3.
 */
using UnityEngine;

public class ShieldBarrier : MonoBehaviour
{
	public GameObject effectObj;

	// Use this for initialization
	void Start ()
	{
		float x = 1f + PlayerData.metaOptions.shieldBarrier * 0.2f;
		float y = 1f + PlayerData.metaOptions.shieldBarrier * 0.4f;
		transform.localScale = new Vector3(x, y, 1f);
	}
}
