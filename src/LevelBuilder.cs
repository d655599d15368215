/*
 * Lays out a level ahead of the player. Whenever the build position comes within 20 units of the
 * player, it picks an obstacle whose difficulty range covers the current difficulty, takes it from
 * a FastPool and places it under target. It then moves the position past the obstacle's width plus
 * a random gap. Difficulty follows difficultyCurve sampled at the fraction of _levelLength built
 * so far. Once the position reaches the length, a goal is placed and building stops. Start also
 * sets the shared ground damage from the current area.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class LevelBuilder : MonoBehaviour
{
    [Header("OBSTACLES")]
    public Obstacles[] allObstacles;
    public GameObject target;
    [Header("CURVE")]
    public AnimationCurve difficultyCurve;
    [Header("DIFFICULT VALUE")]
    public static float _difficultyPercentage;
    public float _difficultyBaseValue;
    public float _difficultyFactor;
    public GameObject goalPrefab;
    /// <summary>
    /// levelLeng is the built length plus the start offset, shared statically with other code.
    /// </summary>
    public static float levelTime, levelLeng;
    [SerializeField]
    private float _levelLength;

    private int sumWeightsObstacle;
    private float position;
    private int obstacleSpawnCount;
    private float distance = 10F;
    private float upperDensity = 3F;
    private float lowerDensity = 3F;
    private float startPosition = 5f;
    private int minCount = 5;
    void Start()
    {
        levelLeng = _levelLength + startPosition;
        levelTime = 0;
        position = 0;
        obstacleSpawnCount = 0;
        SetDamageForGround();
        
    }
    private void SetDamageForGround()
    {
        
        
        // Area "1" makes the ground harmless, and areas 4 and 5 both give 25; any other area
        // leaves Ground.damage at its previous value.
        if (IntermissionUIState._area == "1")
        {
            Ground.damage = 0f;
            
        }
        else if (IntermissionUIState._area == "2")
        {
            Ground.damage = 10f;
        }
        else if (IntermissionUIState._area == "3")
        {
            Ground.damage = 15f;
        }
        else if (IntermissionUIState._area == "4")
        {
            Ground.damage = 25f;
        }
        else if (IntermissionUIState._area == "5")
        {
            Ground.damage = 25f;
        }
        

    }
    private void SetUpperObtaclesDensity()
    {
        if ((IntermissionUIState._area == "1") && (new string[] { "01", "02", "03" }.Contains(IntermissionUIState._stage)))
        {
            upperDensity = 10000f;
        }
       
    }
    private void SetLowerObtaclesDensity()
    {
        if (IntermissionUIState._area == "1" && (new string[] { "01", "02", "03", "04", "05", "06" }.Contains(IntermissionUIState._stage)))
        {
            lowerDensity = 7f;

        }
        else if (IntermissionUIState._area == "1" && (new string[] { "07", "08" }.Contains(IntermissionUIState._stage)))
        {
            lowerDensity = 5f;
        }
       

    }
    void Update()
    {
        PlayerController playerController = PlayerController.instance;
        // Building waits while the game is paused or there is no player, and ends for good once
        // position reaches _levelLength.
        if (!Game._isPause && position < _levelLength && playerController != null)
        {
            
            // Example: with start 5 and position 30, a player at x 12 gives 23, so nothing spawns
            // until the player is past x 15.
            float distanceToPlayer = startPosition + position - playerController.transform.position.x;
            Debug.LogError("distanceToPlayer : " + distanceToPlayer);

            if (distanceToPlayer < 20)
            {
                SpawnObstacle();
                obstacleSpawnCount++;

                // The random gap shrinks from up to 3 units at the start to up to 1 at the end, so
                // obstacles crowd closer as the level goes on.
                float densityLerp = Mathf.Lerp(3, 1, percent);

                position += Random.Range(0, densityLerp);
                Debug.LogError("POSITION : " + position);

                // The goal sits 3 units past the last position; position is now beyond the length,
                // so later frames do no more building.
                if (position >= _levelLength)
                {
                    position += 3;
                    SpawnGoal();
                }
            }
            
        }
    }


    public void SpawnObstacle()
    {
        // The same difficulty value both filters the candidates and is passed to the spawned
        // obstacle's SetupDifficulty.
        float difficult = GetDifficulty();

        List<Obstacles> selectedObstacles = GetObstaclesForDifficulty(difficult);

        Obstacles selectedObstacle = SelectObstacle(selectedObstacles);
        var pool = FastPoolManager.GetPool(selectedObstacle.FastPoolID);
        var go = pool.FastInstantiate();
        go.transform.parent = target.transform;
        go.transform.localPosition = new Vector3(startPosition + position, 0, 0);

        
        go.transform.localScale = Vector3.one;

        Obstacles obstacle = go.GetComponent<Obstacles>();
        obstacle.SetupDifficulty(difficult);

        // Advancing by the spawned instance's width keeps the next obstacle clear of this one;
        // Update then adds the random gap.
        position += obstacle.width;

    }


   

    public void SpawnGoal()
    {
        FastPool pool = FastPoolManager.GetPool(goalPrefab);
        var go = pool.FastInstantiate();
        go.transform.parent = target.transform;
        go.transform.localPosition = new Vector3(startPosition + position, 1, 0);
        go.transform.localScale = Vector3.one;
    }

    public float percent
    {
        // The fraction of the level built so far, clamped to 0..1; for example, 40 of 160 gives
        // 0.25.
        get { return Mathf.Clamp01(position / _levelLength); }
    }
    float GetDifficulty()
    {
        float curveValue = difficultyCurve.Evaluate(percent);
        float difficulty = _difficultyBaseValue + (curveValue * _difficultyFactor);
        
        // The clamp to 0..base+factor only bites when the curve leaves 0..1; for example, base 2,
        // factor 3 and curve value 0.5 give 3.5.
        return Mathf.Clamp(difficulty, 0, _difficultyBaseValue + _difficultyFactor);
    }

    List<Obstacles> GetObstaclesForDifficulty(float difficultRating)
    {
        List<Obstacles> list = new List<Obstacles>();
        for (int i = 0; i < allObstacles.Length; i++)
        {
            var o = allObstacles[i];
            // Both bounds are inclusive, so an obstacle with minDF 2 and maxDF 4 qualifies at
            // exactly 2 or exactly 4.
            if (difficultRating >= o.minDF && difficultRating <= o.maxDF)
            {
                list.Add(o);
            }
        }
         return list;
    }

    Obstacles SelectObstacle(List<Obstacles> list)
    {
        
        float sumWeights = 0;
        for (int i = 0; i < list.Count; i++)
        {
            int weight = list[i].weights;
            sumWeights += weight;
        }
        
        // finalWeight runs from 0 to sum: with weights 2 and 3, up to 2 picks the first and above
        // 2 the second.
        float finalWeight = sumWeights * Random.value;

        int weightSoFar = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Obstacles o = list[i];
            weightSoFar += o.weights;
            if (finalWeight <= weightSoFar)
            {
                return o;
            }
        }

        // Reached only when the candidate list is empty, since finalWeight never exceeds the total
        // weight; the editor is paused and null is returned.
        Debug.LogError("FIXME: Failed to select obstacle: " +
            "SumWeights = " + sumWeights + "  finalWeight: " + finalWeight + " list size: " + list.Count
            + " difficulty: " + GetDifficulty()
            + "  percent: " + percent);
        Debug.Break();

        return null;
    }

}
