/*
 * Sets up an obstacle's child pieces for a given difficulty. The difficulty is scaled to a factor
 * between minDF and maxDF from the base class. The children are shuffled and a share of them
 * matching that factor is shown at random heights. The rest are hidden.
 */
using UnityEngine;

public class Bamboo : Obstacles
{
	public GameObject[] children;
	public float minY;
	public float maxY;
	public bool lowerIsMoreDifficult;
	public bool positionDependsOnDifficulty = true;

	protected override void Start ()
	{
		base.Start();

	}

	public override void SetupDifficulty(float difficulty)
	{
		base.SetupDifficulty(difficulty);
		float df = 1f;
		float range = maxDF - minDF;
		if (range != 0f)
		{
			// For example, minDF 2, maxDF 10 and difficulty 6 give df 0.5. When minDF equals maxDF
			// the range is zero and df stays 1.
			df = (difficulty - minDF) / range;
		}

		// A factor above 1 means the difficulty is past maxDF. The error is logged and the editor
		// is paused.
		if (df > 1f)
		{
			Debug.LogError(name + " Strange Difficulty Factor: " + df + " ( " + difficulty + " ) " + minDF + " / " + maxDF + " ). Is the FastPoolID set correctly? Maybe spawning incorrect object.");
			Debug.Break();
		}

		// randomize them first
		RandomizeChildren();

		// number of active pikes, how much stones to show
		int number = Mathf.Min(Mathf.Max(1, Mathf.FloorToInt(children.Length * (df))), children.Length);
		// number is floor(count × df), clamped to between 1 and the child count. With 5 children
		// and df 0.5 that is 2. With df 0.1 it floors to 0 and is raised to 1.
		int i = 0;

		for (i = 0; i < number; i++)
		{
			children[i].SetActive(true);

			Vector3 pos = children[i].transform.localPosition;
			if(positionDependsOnDifficulty == false)
			{
				pos.y = UnityEngine.Random.Range(minY,maxY);
			}
			else if(lowerIsMoreDifficult)
			{
				// Higher difficulty widens the range downward. With df 0 the height is always
				// maxY, and with df 1 it spans minY to maxY.
				pos.y = UnityEngine.Random.Range(Mathf.Lerp(maxY, minY, df) , maxY);
			}
			else
			{
				// Here the range grows upward instead. With df 0 the height is always minY.
				pos.y = UnityEngine.Random.Range(minY, Mathf.Lerp(minY, maxY, df));
			}

			children[i].transform.localPosition = pos;
		}

		for (; i < children.Length; i++)
		{
			// hide the rest as they are not visible
			children[i].SetActive(false);
		}
		
	}

	void RandomizeChildren()
	{
		// This is a Fisher-Yates shuffle: each slot swaps with a random slot at or after it. The
		// reordered array is kept, so the next call starts from this order.
		for(int i = 0; i < children.Length-1; i ++)
		{
			int rnd = UnityEngine.Random.Range(i, children.Length);
			GameObject temp = children[i];
			children[i] = children[rnd];
			children[rnd] = temp;
		}

	}
}
