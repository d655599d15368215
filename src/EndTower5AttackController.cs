/*
 * Reacts to hits on, and the death of, a fifth-boss end tower through the Boss5Controller static
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndTower5AttackController : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

	public void OnDame(){
		// Health is synced on every hit, but the red flash shows only in the end phase.
		Boss5Controller.instance.UpdateCurrentHealth ();
        if (Boss5Controller.instance.boss5Phase == Boss5Controller.Boss5AttackPhase.EndPhase)
        {
            StartCoroutine(OnDameCoroutine());
        }
	}

	private IEnumerator OnDameCoroutine(){
		GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0, 255);
		yield return new WaitForSeconds (0.1f);
		GetComponent<SpriteRenderer> ().color = new Color (255, 255, 255, 255);
	}

	/// <summary>
	/// Outside the end phase, a death leaves the tower active.
	/// </summary>
	public void OnDead() {
		if (Boss5Controller.instance.boss5Phase == Boss5Controller.Boss5AttackPhase.EndPhase) {
			this.gameObject.SetActive (false);
		}
	}
}
