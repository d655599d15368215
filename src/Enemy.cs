/*
 * An obstacle enemy that can fire pooled bullets on a timer and that returns itself to pool 8 on
 * death, counting the kill.
 */
using UnityEngine;

public class Enemy : Obstacles
{
    public GameObject target;
    public bool isBulletType;
    public int bulletID;
    FastPool enemyFastPool;
    private CountDownTimer _timerBullet = new CountDownTimer();

    // Use this for initialization
    void Start()
    {
        _timerBullet.Start(1f);
    }

    public void onDead()
    {
        // Health is refilled before the object goes back to the pool, so the reused instance
        // starts at full health.
        GetComponent<Health>().currentHealth = GetComponent<Health>().maxHealth;
        enemyFastPool = FastPoolManager.GetPool(8, null, true);
        enemyFastPool.FastDestroy(gameObject);
        GamePlayUIState.killEnemies++;

        if (ScoreAttack._scoreAttack % 100 == 0)
        {
            if (PlayerController.isScoreAttack)
            {
                GamePlayUIState.instance.CreateText(ScoreAttack._scoreAttack);
            }
        }
    }

    private void Update()
    {
        if (isBulletType)
        {
            if (_timerBullet.isZero)
            {
                if (!Game._isPause)
                {
                    // The first shot comes after 1 s and later shots every 1.5 s, since Attack
                    // restarts the timer. While paused, the shot waits until the game resumes.
                    Attack();
                }
            }
        }
    }
    public void Attack()
    {
        FastPool bulletPool = FastPoolManager.GetPool(bulletID, null, true);
        GameObject bullet = bulletPool.FastInstantiate();
        // The bullet spawns 0.4 units left of the enemy and is launched with velocity (7, 6).
        bullet.transform.localPosition = new Vector3(transform.localPosition.x - 0.4f, transform.localPosition.y, transform.localPosition.z);
        bullet.transform.localScale = Vector3.one;
        Rigidbody2D bulletRigidbody = bullet.GetComponent<Rigidbody2D>();
        bulletRigidbody.velocity = new Vector2(7f, 6f);
        _timerBullet.Restart(1.5f);
    }
}
