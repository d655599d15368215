/*
 * Ends the stage when the player touches this goal. The trigger pauses the game, makes the player
 * invulnerable, destroys every other child of the map target and stores the player. Update then
 * pulls the player onto the goal over two seconds and starts the clear sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class StageGoal : MonoBehaviour
{
	private GameObject player;


	private float time;


	private void Update()
	{
		if(player != null)
		{
			time += Time.deltaTime;

			var t = Mathf.InverseLerp(0, 2f, time);

			player.transform.position = Vector3.Lerp(player.transform.position, transform.position, t);

			// t reaches 1 after 2 seconds, and the last Lerp lands exactly on the goal. Clearing
			// player makes this branch run only once.
			if(t >= 1)
			{
				StartCoroutine("IEClear");

				player = null;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
    {
		if(other.tag == "Player")
		{
			GamePlayUIState.instance.temporarySetButtonInactive(false);

			Game._isPause = true;

            PlayerController.isInvulnerable = false;

			player = other.gameObject;

            PlayerController.instance.spriteRedender.color = new Color(255, 255, 255, 255);
            PlayerController.instance.Pause();


			PlayerController.instance.health.IsInvulnerable = true;

			DeleteAllObstacleExceptGoal();

			ResultUIState.isClear = true;

			time = 0;
		}
	}
     void DeleteAllObstacleExceptGoal()
    {
		// Destroy takes effect after the frame, so the child list does not change while this loop
		// walks it.
		foreach (Transform child in MapLoader.instance.target.transform)
		{
			if (child.GetComponent<StageGoal>() == null)
				Destroy(child.gameObject);
		}
    }

	IEnumerator IEClear()
	{
		yield return new WaitForSeconds(1f);
		LevelSpawnBuilder.levelTime = 0;
		GamePlayUIState.instance.ShowClear();

		GamePlayUIState.instance.temporarySetButtonInactive(false);
	}
}
