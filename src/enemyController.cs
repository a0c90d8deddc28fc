/*
 * Drives a single enemy. Each frame it reads the player's position and acts once per ActionSpan
 * seconds when within no_Action_Range. It is destroyed when Nawhp is exactly 0, and it returns to
 * the origin if it falls below y = -10. Outside searchSensor it runs and jumps toward the player;
 * inside it runs and attacks, sometimes with a jump. Its stats come from its tag in Start, and its
 * player, item director and damage director references are assigned from outside.
 */
using UnityEngine;


public class enemyController : MonoBehaviour
{
    private Rigidbody2D rigid2D;
    [SerializeField]
    private GameObject enemyAttackRange;

    private int nawhp = 50;
    public int Nawhp
    {
        get { return nawhp; }
        set { nawhp = value; }
    }
    /// <summary>
    /// This default, like the nawhp default of 50, stays only when the tag matches none of the
    /// Enemy_Level cases.
    /// </summary>
    public int EnemyAttackDamage { get; set; }= 20;
    private GameObject playerObject;
    public GameObject PlayerObject
    { 
        // These getters read their fields directly, so PlayerObject must be assigned before the
        // first Update.
        get { return playerObject.gameObject; }
        set { playerObject = value; }
    }
    private GameObject item_Director_Prefab;
    public GameObject Item_Director_Prefab
    {
        get { return item_Director_Prefab.gameObject; }
        set { item_Director_Prefab = value; }
    }
    private GameObject damage_Director;
    public GameObject Damage_Director
    {
        get { return damage_Director.gameObject; }
        set { damage_Director = value; }
    }

    private int enemyDirection = -1;
    private float moveForce = 500f;
    private float jumpForce = 500f;
    
    
    private float delta;
    private float ActionSpan = 1.0f;
    private float searchSensor = 6;
    private float no_Action_Range = 30;
    private Vector3 player_Position;
    private Ray playerSensorRay;
    private Vector3 dirRange;
    private bool zeroHP;

    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        rigid2D = GetComponent<Rigidbody2D>();
        Enemy_Level();
    }

    // Update is called once per frame
    void Update()
    {
        player_Position = PlayerObject.gameObject.transform.position;
        Enemy_Action();
        LifeZero();
        FallDown();
    }

    private void Enemy_Action()
    {
        // Only the ray's origin, the enemy's position, is read below. dirRange is the vector from
        // the player to the enemy.
        playerSensorRay = new Ray(transform.position, player_Position);
        dirRange = playerSensorRay.origin - player_Position;

        delta += Time.deltaTime;

        // With the defaults, at 20 units the enemy runs and jumps, at 5 units it attacks, and
        // beyond 30 it does nothing. delta keeps growing while the player is out of range, so the
        // enemy acts at once when the player comes back in.
        if (dirRange.magnitude <= no_Action_Range)
        {
            if (dirRange.magnitude > searchSensor && delta > ActionSpan)
            {
                delta = 0.0f;
                RunAction();
                JumpAction();
            }
            if (dirRange.magnitude <= searchSensor && delta > ActionSpan)
            {
                delta = 0.0f;
                // Integer Random.Range(0, 2) returns 0 or 1, so each pattern has an even chance.
                int num = Random.Range(0, 2);
                switch (num)
                {
                    case 0:
                        RunAction();
                        AttackAction();
                        break;
                    case 1:
                        RunAction();
                        JumpAction();
                        AttackAction();
                        break;
                }
            }   
        }

    }

    private void JumpAction()
    {
        rigid2D.AddForce(transform.up * jumpForce);
    }

    private void RunAction()
    {
       
        InversionAction();
        rigid2D.AddForce(transform.right* enemyDirection * moveForce);
    }

    private void InversionAction()
    {
        // The sign of the player's x offset picks the direction. The boss uses ±3, which triples
        // its run force and also its x scale in the flip below, where x becomes -enemyDirection:
        // -1 when a normal enemy heads right.
        if(player_Position.x - playerSensorRay.origin.x > 0)
        {
            if (gameObject.tag == "enemy_Boss")
            {
                enemyDirection = 3;
                Debug.Log("aaa");
            }
            else
            {
                enemyDirection = 1;
            }
        }
        else
        {
            if (gameObject.tag == "enemy_Boss")
            {
                enemyDirection = -3;
                Debug.Log("bbb");
            }
            else
            {
                enemyDirection = -1;
            }
        }
        transform.localScale = new Vector2(-enemyDirection, transform.localScale.y);
    }

    private void AttackAction()
    {
        enemyAttackRange.GetComponent<enemyAttacRangeController>().AttackRangeFilled();
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Tags not listed here keep nawhp 50 and EnemyAttackDamage 20.
    /// </summary>
    private void Enemy_Level()
    {
        switch (gameObject.tag)
        {
            case "enemy_N":
                Nawhp = 20;
                EnemyAttackDamage = 10;
                break;
            case "enemy_R":
                Nawhp = 40;
                EnemyAttackDamage = 20;
                break;
            case "enemy_SR":
                Nawhp = 120;
                EnemyAttackDamage = 50;
                break;
            case "enemy_Boss":
                Nawhp = 350;
                EnemyAttackDamage = 100;
                break;
        }
    }

    private void FallDown()
    {
        if(transform.position.y < -10)
        {
            // The enemy is moved to the world origin, and its velocity is left as it was.
            transform.position = Vector3.zero;
        }
    }

    public void NockBackMove()
    {
        // The push follows the player's facing, read from the x scale of 1 or -1 that
        // Change_Direction sets. The impulse of 10 is then damped by scaling the velocity to 88%.
        int playerDirection = 1;
        if(PlayerObject.gameObject.transform.localScale.x == -1)
        {
            playerDirection = -1;
        }
        rigid2D.AddForce(transform.right * playerDirection * 10.0f,ForceMode2D.Impulse);
        rigid2D.velocity *= 0.88f;
    }

    private void LifeZero()
    {
        if (Nawhp == 0)
        {
            // Death needs Nawhp to equal exactly 0. zeroHP makes the item drop happen once, while
            // the destroy Invoke is queued again every frame until the object is gone.
            if (!zeroHP)
            {
                Item_Director_Prefab.gameObject.GetComponent<ItemDirector>().ItemDrop(this.gameObject);
                zeroHP = true;
            }
                        
            Invoke("enemyBreak", 0.1f);
        }
    }

    private void enemyBreak()
    {
        
        Destroy(this.gameObject);
    }
}
