/*
 * Builds a level with several spawn cursors that each move forward as the player comes near.
 * Obstacles, enemies, health pickups and lua items each keep their own position and spacing. A
 * main position advances in small random steps toward the fixed 160-unit length; it places the
 * poison cloud at the halfway point and the goal at the end. Start stores the singleton and reads
 * IntermissionUIState's area and stage to set ground damage, obstacle spacing, whether a poison
 * cloud appears, and the enemy count and spacing. Each unpaused Update, every cursor within its
 * own look-ahead spawns one item and moves on.
 */
using UnityEngine;
using System.Linq;
public class LevelSpawnBuilder : MonoBehaviour
{
    private static LevelSpawnBuilder _instance;

    [Header("OBTACLES")]
    public Obstacles[] Obstacles;
    [Header("ENEMY")]
    public Obstacles[] enemy;

    /// <summary>
    /// Update reads this only as an on/off switch (above zero) for enemy spawning; SetEnemyCount
    /// uses it to work out enemyDensity.
    /// </summary>
    int enemyCount;

    [Header("POISON CLOUD")]
    public  GameObject poisonCloud;
    bool isHavePoisonCloud;
    [Header("HEATH REGEN")]    
    public GameObject heathRegen;
    [Header("LUA")]
    public GameObject[] lua;
    public GameObject target;
    public GameObject goalPrefab;

    float distance = 10F;
    /// <summary>
    /// Gap in units between obstacles; it stays 10 for any area and stage that SetObtaclesDensity
    /// does not list.
    /// </summary>
    float obstaclesDensity = 10F;
    /// <summary>
    /// Gap between enemies; it stays 10 unless SetEnemyCount sets it to 100 / enemyCount.
    /// </summary>
    float enemyDensity = 10F;
    float startPosition = 5f;
    int minCount = 5;

    public static float levelTime, levelLeng;
    /// <summary>
    /// Fixed length of the level; levelLeng adds the start offset to it for other code.
    /// </summary>
    private float _levelLength=160;

    private int sumWeightsObstacle;
    private float position;
    private float obtaclesPosition;
    private float enemyPosition;
    /// <summary>
    /// healthPosition and luaPosition start at 0, so the first health pickup and the first lua item
    /// appear as soon as the player is in range.
    /// </summary>
    private float healthPosition;
    private float luaPosition;
    private int obstacleSpawnCount;
    /// <summary>
    /// Labels for the obstacle density tiers chosen in SetObtaclesDensity.
    /// </summary>
    enum Amount : int {  NONE = 1, Small = 2 , Regular = 3, Lots = 4}

    Amount obstaclesAmount;
    public static LevelSpawnBuilder instance
    {
        get { return _instance; }
    }
    void Start()
    {
        // The singleton is set in Start, so instance stays null until this object has started.
        _instance = this;

        levelLeng = _levelLength+startPosition;
        levelTime = 0;
        // Obstacles begin 10 units into the level and enemies 20 units in, which leaves the
        // opening stretch clear.
        obtaclesPosition = 10;
        enemyPosition = 20;
        position = 0;
        obstacleSpawnCount = 0;
        // All four setters read IntermissionUIState's area and stage strings, so those strings
        // need their values before this object starts.
        SetDamageForGround();
        SetObtaclesDensity();
        SetPoisonCloud();
        SetEnemyCount();
    }
    private void SetDamageForGround()
    {


        // Ground damage rises by 5 per area, from 0 in area 1 to 20 in area 5; any other area
        // keeps the previous value.
        if (IntermissionUIState._area == "1")
        {
            Ground.damage = 0f;

        }
        else if (IntermissionUIState._area == "2")
        {
            Ground.damage = 5f;
        }
        else if (IntermissionUIState._area == "3")
        {
            Ground.damage = 10f;
        }
        else if (IntermissionUIState._area == "4")
        {
            Ground.damage = 15f;
        }
        else if (IntermissionUIState._area == "5")
        {
            Ground.damage = 20f;
        }


    }
    private void SetObtaclesDensity()
    {
        // Stages are matched as two-digit strings, so "1" would not match "01". The tiers run from
        // gap 8 (Small) to gap 6 (Regular) to gap 4 (Lots), and the first two branches give the
        // same result. Combinations not listed, such as area 5 stage 02, keep the default gap of
        // 10.
        if ((IntermissionUIState._area == "1" && (new string[] { "01", "02", "03" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "2" && (new string[] { "01", "02" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "3" && (new string[] { "01" }.Contains(IntermissionUIState._stage)))) 
        {
            obstaclesDensity = 8f;
            obstaclesAmount = Amount.Small;
        }
        else if ((IntermissionUIState._area == "1" && (new string[] { "04", "05", "06" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "2" && (new string[] { "03", "04", "05", "06" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "3" && (new string[] { "02", "03", "04" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "4" && (new string[] { "01", "02", "03", "04","05","06","07" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "5" && (new string[] { "01", "03", "04", "05" }.Contains(IntermissionUIState._stage))))
        {
            obstaclesDensity = 8f;
            obstaclesAmount = Amount.Small;
        }
        else if ((IntermissionUIState._area == "1" && (new string[] { "07", "08" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "2" && (new string[] { "07", "08" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "3" && (new string[] { "05", "06","07","08","09" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "4" && (new string[] { "08", "09" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "5" && (new string[] { "06", "07", "08" }.Contains(IntermissionUIState._stage))))
        {
            obstaclesDensity = 6f;
            obstaclesAmount = Amount.Regular;
        }
        else if ((IntermissionUIState._area == "4" && (new string[] { "10", "11", "12" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "5" && (new string[] { "09", "10", "11","12" }.Contains(IntermissionUIState._stage))))
        {
            obstaclesDensity = 4f;
            obstaclesAmount = Amount.Lots;
        }
    }

    private void SetPoisonCloud()
    {
        // A poison cloud is used only in area 3 stages 07–09 and area 5 stages 09–12.
        if((IntermissionUIState._area == "3" && (new string[] { "07", "08", "09" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "5" && (new string[] { "09", "10", "11","12" }.Contains(IntermissionUIState._stage)))) 
        {
            isHavePoisonCloud = true;
        }
    }
    private void SetEnemyCount()
    {
        // Enemy spacing is 100 divided by the count, so 7 enemies give about 14.3 units and 30
        // give about 3.3. Area 1 stages 01–03 and any combination not listed leave enemyCount at
        // 0, so no enemies spawn there.
        if (IntermissionUIState._area == "1" && (new string[] { "01", "02","03" }.Contains(IntermissionUIState._stage)))
        {
            enemyCount = 0;
        }
        else if ((IntermissionUIState._area == "1" && (new string[] { "04","05","06","07" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "2" && (new string[] { "01", "02" }.Contains(IntermissionUIState._stage)))
             || (IntermissionUIState._area == "3" && (new string[] { "01", "02" }.Contains(IntermissionUIState._stage)))
             || (IntermissionUIState._area == "4" && (new string[] { "01" , "02"}.Contains(IntermissionUIState._stage))))
        {
            enemyCount = 3;
            enemyDensity = 100f / enemyCount;

        }
        else if ((IntermissionUIState._area == "1" && (new string[] { "08" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "2" && (new string[] { "03", "04" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "3" && (new string[] { "03", "04" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "4" && (new string[] { "03", "04", "05"}.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "5" && (new string[] { "01", "03" }.Contains(IntermissionUIState._stage))))
        {
            enemyCount = 7;
            enemyDensity = 100f / enemyCount;
        }

        else if ((IntermissionUIState._area == "2" && (new string[] { "05", "06", "07", "08" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "3" && (new string[] { "05", "06" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "4" && (new string[] { "06","07", "08" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "5" && (new string[] { "04", "05" }.Contains(IntermissionUIState._stage))))
        {
            enemyCount = 15;
            enemyDensity = 100f / enemyCount;

        }
       
        else if ((IntermissionUIState._area == "3" && (new string[] { "07", "08", "09" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "4" && (new string[] { "09", "10" }.Contains(IntermissionUIState._stage)))
             || (IntermissionUIState._area == "5" && (new string[] { "06", "07","08" }.Contains(IntermissionUIState._stage))))
        {
            enemyCount = 20;
            enemyDensity = 100f / enemyCount;

        }

        else if ((IntermissionUIState._area == "4" && (new string[] { "11", "12" }.Contains(IntermissionUIState._stage)))
            || (IntermissionUIState._area == "5" && (new string[] { "09" , "10" , "11", "12"}.Contains(IntermissionUIState._stage))))
        {
            enemyCount = 30;
            enemyDensity = 100f / enemyCount;
        }
        
    }

    void Update()
    {
        PlayerController playerController = PlayerController.instance;
        // Every spawner below is inside this check, so all of them stop once the main position
        // reaches 160 and the goal is placed.
        if (!Game._isPause && position < _levelLength && playerController != null)
        {
            float distanceToPlayer = startPosition + position - playerController.transform.position.x;

            if (distanceToPlayer < 20)
            {
                // The main step is random, up to 3 units at the start and up to 1 at the end; it
                // only moves while the main position is within 20 units ahead of the player.
                float densityLerp = Mathf.Lerp(3, 1, percent);

                position += Random.Range(0, densityLerp);

               
                // Clearing the flag first makes the poison cloud spawn only once, at the first
                // step that reaches 80 or more.
                if (position >=_levelLength/2 && isHavePoisonCloud)
                {
                    isHavePoisonCloud = false;
                    SpawnPoisonCloud();
                }
                // After this, position is at or past the length and the outer check fails on later
                // frames, so the goal is placed once.
                if (position >= _levelLength)
                {
                    SpawnGoal();
                }
            }

            // Obstacles use a shorter 10-unit look-ahead. Each spawn moves the cursor by the
            // instance's width inside SpawnObstacle, then by obstaclesDensity here; a width of 2
            // with density 8 puts the next obstacle 10 units on.
            float distanceToPlayerObtacles = startPosition + obtaclesPosition - playerController.transform.position.x;

            if (distanceToPlayerObtacles < 10)
            {
                SpawnObstacle();
                obstacleSpawnCount++;
                obtaclesPosition += obstaclesDensity;
            }
            float distanceToPlayerEnemy = startPosition + enemyPosition - playerController.transform.position.x;
            // Enemies advance by their width plus 100 / enemyCount; with 3 enemies and width 1,
            // each step is about 34.3 units.
            if (distanceToPlayerEnemy < 10 && enemyCount > 0)
            {
                SpawnEnemyObstacle();
                obstacleSpawnCount++;
                enemyPosition += enemyDensity;
                Debug.LogError("ENEMY : " + enemyPosition);
            }

            // The health cursor moves every 40 units, but SpawnHealthRegenCloud places the pickup
            // at the main position, not at healthPosition.
            float distanceToPlayerHealth = startPosition + healthPosition - playerController.transform.position.x;
            if (distanceToPlayerHealth < 40)
            {
                SpawnHealthRegenCloud();
                healthPosition += 40;
                Debug.LogError("HEALTH : " + healthPosition);
            }

            float  distanceLua = startPosition + luaPosition - playerController.transform.position.x;
            if (distanceLua < 30)
            {
                SpawnLuaRegenCloud();
                // Integer Random.Range excludes its upper bound, so the extra gap is 0–10 and lua
                // items come every 25–35 units; like health pickups, they are placed at the main
                // position.
                int extraGap  = Random.Range(0, 11);
                luaPosition += 25 + extraGap;
                Debug.LogError("HEALTH : " + luaPosition);
            }

        }
    }

    public void SpawnObstacle()
    {
      

        // Obstacles are chosen uniformly from the whole array, with no difficulty or weight
        // filter.
        Obstacles obstacle = this.Obstacles[Random.Range(0, this.Obstacles.Length)];
        var pool = FastPoolManager.GetPool(obstacle.FastPoolID);
        var go = pool.FastInstantiate();
        go.transform.parent = target.transform;
        go.transform.localPosition = new Vector3(startPosition + obtaclesPosition, 0, 0);


        go.transform.localScale = Vector3.one;

        Obstacles spawned = go.GetComponent<Obstacles>();
        obtaclesPosition += spawned.width;
       
        
    }
   public void SpawnEnemyObstacle()
    {
        Obstacles obstacle = enemy[Random.Range(0, enemy.Length)];
        var pool = FastPoolManager.GetPool(obstacle.FastPoolID);
        var go = pool.FastInstantiate();
        go.transform.parent = target.transform;
        go.transform.localPosition = new Vector3(startPosition + enemyPosition, 0, 0);


        go.transform.localScale = Vector3.one;

        Obstacles spawned = go.GetComponent<Obstacles>();
        enemyPosition += spawned.width;
        // Adds each placed enemy to the shared enemy tally in GamePlayUIState.
        GamePlayUIState.numberOfEnemies++;

    }

    public void SpawnPoisonCloud()
    {
        FastPool pool = FastPoolManager.GetPool(poisonCloud);
        var go = pool.FastInstantiate();
        go.transform.parent = target.transform;
        go.transform.localPosition = new Vector3(startPosition + position, 1, 0);
        go.transform.localScale = Vector3.one;
        // The poison cloud adds one to enemyCount, which keeps enemy spawning on in those stages.
        enemyCount ++;
    }

    public void SpawnHealthRegenCloud()
    {
        // Health pickups are created with Instantiate rather than taken from a pool, and sit at y
        // -0.25.
        GameObject go = Instantiate(heathRegen);
        go.transform.parent = target.transform;
        go.transform.localPosition = new Vector3(startPosition + position, -0.25f, 0);
        go.transform.localScale = Vector3.one;
    }

    public void SpawnLuaRegenCloud()
    {
        int index = Random.Range(0, lua.Length);
        // A null slot in lua means nothing spawns this time, though Update still advances
        // luaPosition.
        if(lua[index] != null)
        {
            GameObject go = Instantiate(lua[index]);
            go.transform.parent = target.transform;
            go.transform.localPosition = new Vector3(startPosition + position, 0, 0);
            go.transform.localScale = Vector3.one;
        }
       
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
        get { return Mathf.Clamp01(position / _levelLength); }
    }
}
