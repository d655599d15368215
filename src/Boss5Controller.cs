/*
 * Drives a fifth boss whose health mirrors its towers and glass pieces, and moves it through
 * phases as towers fall. Each unpaused frame after the game starts, it reads the public tower
 * counter: at 7 the back towers' colliders open, at 11 the glass and the cit0/cit2 colliders open.
 * Tower scripts reach the static instance to sync health and check the phase. EndOfBoss hides the
 * boss parts and shows womanObj, after which Update pulls the object toward the player every
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss5Controller : MonoBehaviour
{
	public enum Boss5AttackPhase{
		FrontPhase = 0,
		BackPhase,
		EndPhase
	}

	public GameObject womanObj;
	public GameObject glassObj1;
	public GameObject glassObj2;
	public GameObject cit0;
	public GameObject cit2;
    private bool activated;
    private bool backTowersEnabled;

	public List<GameObject> backPhasetowerListObj;
	public List<GameObject> frontPhasetowerListObj;

	public Boss5AttackPhase boss5Phase;

	public static Boss5Controller instance;

	public int numberOfTowerDestroyed;

    private bool isFinish;

	private void Awake(){
		instance = this;
    }

    void Start()
    {
        activated = false;
    }

    void Update()
    {
        if (GamePlayUIState.isStartGame && !Game._isPause)
        {
            // This is an exact match, so the counter must pass through 7. The flag keeps the block
            // from repeating on later frames.
            if (numberOfTowerDestroyed == 7 && !backTowersEnabled)
            {
                for (int i = 0; i < backPhasetowerListObj.Count; i++)
                {
                    backPhasetowerListObj[i].GetComponent<BoxCollider2D>().enabled = true;
                    backPhasetowerListObj[i].GetComponent<BoxCollider2D>().isTrigger = true;
                }
                boss5Phase = Boss5AttackPhase.BackPhase;
                backTowersEnabled = true;
            }

            else if (numberOfTowerDestroyed == 11 && !activated)
            {
                // The counter must equal 11 exactly; activated makes this block run only once.
                glassObj1.GetComponent<PolygonCollider2D>().isTrigger = true;
                glassObj2.GetComponent<PolygonCollider2D>().isTrigger = true;
                boss5Phase = Boss5AttackPhase.EndPhase;
                cit0.GetComponent<PolygonCollider2D>().enabled = true;
                cit2.GetComponent<PolygonCollider2D>().enabled = true;
                activated = true;
            }
        }

        // This sits outside the start and pause check, so the ending drift continues while paused.
        if (isFinish)
        {
            LerpWoman();
        }
    }

	/// <summary>
	/// Sums the current health of every back and front tower and both glass pieces, then calls
	/// Damage with the boss's surplus over that sum. For example, a boss at 100 with parts at 80
	/// gives Damage(20). Damage is called even when the gap is zero or negative.
	/// </summary>
	public void UpdateCurrentHealth(){
		float bossCurrentHealth = GetComponent<Health> ().currentHealth;
		float towerCurrentHealth = 0;
		for (int i = 0; i < backPhasetowerListObj.Count; i++) {
			towerCurrentHealth += backPhasetowerListObj [i].GetComponent<Health> ().currentHealth;
		}
		for (int i = 0; i < frontPhasetowerListObj.Count; i++) {
			towerCurrentHealth += frontPhasetowerListObj [i].GetComponent<Health> ().currentHealth;
		}
		towerCurrentHealth += glassObj1.GetComponent<Health> ().currentHealth;
		towerCurrentHealth += glassObj2.GetComponent<Health> ().currentHealth;
		GetComponent<Health> ().Damage (bossCurrentHealth - towerCurrentHealth);
	}

    public void EndOfBoss()
    {
        // Children are hidden first and womanObj is shown after, so womanObj stays visible even if
        // it is one of these children.
        for (int i = 0; i < this.transform.GetChildCount(); i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(false);
        }

        womanObj.SetActive(true);
        // Halves x and y and sets the z scale to 0.
        this.transform.localScale = new Vector3(0.5f, 0.5f, 0);
        isFinish = true;
    }

    public void LerpWoman()
    {
        // Moves a deltaTime fraction of the remaining gap each frame, about 1/60 at 60 fps, so it
        // slows as it nears the point one unit right of the player. The target is built from the
        // player's world position but assigned as this object's local position.
        this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, new Vector3(PlayerController.instance.transform.position.x + 1, PlayerController.instance.transform.position.y, 0), Time.deltaTime);
    }
}
