/*
 * Player character. Each frame it fills the HP gauge stack once, reads keyboard input for jump,
 * walk or run and attack, passes picked-up items to the item director, and sets the Animator
 * speed. HP is held as a Stack of 100-point gauges and shield as a Queue. Changeing_HP_Gauge and
 * Changeing_Shield_Gauge move the next gauge into Nawhp or NawShield, and the damage director is
 * flagged whenever gauges are created. Ground_Flag and Saka_Flag are written by collider scripts
 * in the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class playerController : MonoBehaviour
{
    private Rigidbody2D rigid2D;
    [SerializeField]
    private GameObject playerAttackRange;
    [SerializeField]
    private GameObject playerCenter;

    private GameObject damage_Director;
    public GameObject Damage_Director
    {
        get { return damage_Director.gameObject; }
        set { damage_Director = value; }
    }
    private GameObject item_Director;
    public GameObject Item_Director
    {
        get { return item_Director.gameObject; }
        set { item_Director = value; }
    }

   
    private Animator animator;
    public GameObject PlayerCenter
    {
        get { return playerCenter.gameObject; }
        set { playerCenter = value; }
    }
    /// <summary>
    /// Each gauge holds 100 points. The starting count is Hp_Gauge_cre plus add_Hp_Gauge_cre,
    /// capped at Max_Gauge_cre.
    /// </summary>
    const int HP_ONE_Gauge = 100;
    const int Max_Gauge_cre = 5;
    const int Hp_Gauge_cre = 3;
    int add_Hp_Gauge_cre = 0;


    /// <summary>
    /// Because this is a stack, the last gauge pushed is the first one Changeing_HP_Gauge moves
    /// into nawhp.
    /// </summary>
    private Stack<int> player_Hp_Gauge_Count = new Stack<int>();
    public Stack<int> Player_Hp_Gauge_Count { get { return player_Hp_Gauge_Count; }}


    /// <summary>
    /// Shield gauges are used in the order they were added.
    /// </summary>
    private Queue<int> player_Shield_Gauge_Count = new Queue<int>();
    public Queue<int> Player_Shield_Gauge_Count { get { return player_Shield_Gauge_Count; }}

    const int Max_Shield_cre = 3;
    const int add_Shield_Gauge_cre = 1;
    
    /// <summary>
    /// nawhp starts as one full gauge, in addition to the gauges pushed onto the stack.
    /// </summary>
    private int nawhp = 100;
    public int Nawhp
    {
        get { return nawhp; }
        set { nawhp = value; }
    }
    private int nawShield = 100;
    private bool shield_Set_Flag = false;
    public bool Shield_Set_Flag
    {
        get { return shield_Set_Flag; }
        set { shield_Set_Flag = value; }
    }
    private bool SetUp_Gauge = true;

    public int NawShield 
    { 
        get { return nawShield; }
        set { nawShield = value; }
    }
    private int playerAttackDamage = 10;
    public int PlayerAttackDamage
    {
        get { return playerAttackDamage; }
        set { playerAttackDamage = value; }
    }

    /// <summary>
    /// Force is added only while horizontal speed is below these caps; at or above them, none is
    /// applied that frame.
    /// </summary>
    private float moveForce = 20f;
    const float MaxRunSpeed = 35f;
    const float MaxMoveSpeed = 20f;
    private float jumpForce = 900f;

    private bool get_Item_Flag = false;
    public bool Get_Item_Flag
    {
        get { return get_Item_Flag; }
        set { get_Item_Flag = value; }
    }

    private int get_Item_Type = 1;
    public int Get_Item_Type
    {
        get { return get_Item_Type; }
        set { get_Item_Type = value; }
    }

    private float action_Animation_Speed = 0;
    private bool ground_Flag = false;
    public bool Ground_Flag
    {
        get { return ground_Flag; }
        set { ground_Flag = value; }
    }
    private bool saka_Flag = false;
    public bool Saka_Flag
    {
        get { return saka_Flag; }
        set { saka_Flag = value; }
    }

    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        rigid2D = GetComponent<Rigidbody2D>();
        // Start places the player at the world origin, the same point an enemy returns to after
        // falling.
        transform.position = Vector3.zero;
        animator = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        HP_Gauge_Create_Set();
        JumpAction();
        RunAction();
        AttackAction();
        Get_Items_Pocket();
        Play_Action_Animation_Speed();
    }

    private void JumpAction()
    {
        // Ground_Flag comes from groundContoroller's collision callbacks, so a jump needs current
        // contact with a ground collider.
        if (Input.GetKeyDown(KeyCode.Space) && Ground_Flag)
        {
            rigid2D.AddForce(transform.up * jumpForce);
            animator.SetTrigger("Jump_Trigger");
            action_Animation_Speed = 1;
            gameObject.GetComponent<AudioSource>().Play();
        }
        

    }

    private void RunAction()
    {
        int keyDown = 0;
        // When both directions are held, left wins because its check runs second.
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            keyDown = 1;
        }
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            keyDown = -1;
        }

        float speed = Mathf.Abs(rigid2D.velocity.x);

        // No movement force is added on a frame on which an Enter key goes down (an attack).
        if (!Input.GetKeyDown(KeyCode.KeypadEnter) && !Input.GetKeyDown(KeyCode.Return))
        {
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                if (speed < MaxRunSpeed)
                {
                    animator.SetTrigger("Run_Trigger");
                    action_Animation_Speed = 2;
                    // On a saka_Juge_Contoroller zone, while grounded and holding a key, velocity
                    // is set outright instead of adding force. With moveForce 20, that gives
                    // 20/1.5 ≈ 13.3 when running and 20/3 ≈ 6.7 when walking.
                    if (Saka_Flag && Input.anyKey && Ground_Flag)
                    {
                        rigid2D.velocity = transform.right * keyDown * (moveForce/1.5f);
                    }
                    else
                    {
                        // Running and walking add the same force; running only raises the speed
                        // cap from 20 to 35.
                        rigid2D.AddForce(transform.right * keyDown * moveForce);
                    }
                }
            }
            else if(speed < MaxMoveSpeed)
            {
                animator.SetTrigger("Walk_Trigger");
                action_Animation_Speed = 1;
                if (Saka_Flag && Input.anyKey && Ground_Flag)
                {
                    rigid2D.velocity = transform.right * keyDown * (moveForce/3);
                }
                else
                {
                    rigid2D.AddForce(transform.right * keyDown * moveForce);
                }
            }            
        }

        if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift)
            || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow) 
            || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow))
        {
            // Releasing any movement or Shift key halves the whole velocity, vertical speed
            // included.
            rigid2D.velocity *= 0.5f;
        }

         

        // With no direction key held, the player keeps facing the same way.
        if (keyDown != 0)
        {
            Change_Direction(keyDown);
        }

    }

    private void Change_Direction(int key)
    {
        // The x scale becomes exactly 1 or -1, which enemyController.NockBackMove reads to choose
        // the knockback direction.
        transform.localScale = new Vector3(key, transform.localScale.y, transform.localScale.z);
    }

    private void AttackAction()
    {
        if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
        {
            animator.SetTrigger("Attack_Trigger");
            action_Animation_Speed = 1;
            playerAttackRange.GetComponent<AttackRangeController>().AttackRangeFilled();
        }
    }

    public void DamageUP()
    {
        playerAttackDamage += 5;
    }



    private void HP_Gauge_Create_Set()
    {   
        if (SetUp_Gauge)
        {
            // For example, 3 + 0 gives 3 gauges pushed. A bonus of 4 would give 7, which is capped
            // to 5.
            int SetUp_Cre_Type = Hp_Gauge_cre + add_Hp_Gauge_cre;
            if (Max_Gauge_cre < SetUp_Cre_Type)
            {
                SetUp_Cre_Type = Max_Gauge_cre;
            }
            for(int i = 0; i < SetUp_Cre_Type; i++)
            {
                Player_Hp_Gauge_Count.Push(HP_ONE_Gauge);
            }
            // This runs from Update, so the hub has already assigned Damage_Director in its Start.
            Damage_Director.gameObject.GetComponent<damageDirector>().Fast_HP_UI_Set_Flag = true;
            // Restart sets SetUp_Gauge again, so the next Update pushes another full set onto the
            // existing stack without clearing it.
            SetUp_Gauge = false;
        }
        
    }
    public void Shield_Gauge_Create_Set()
    {
        // With these constants the queue holds at most 2 gauges. Counts 0 and 1 give 2 and 3,
        // which pass the check; count 2 gives 4, which returns.
        if (Player_Shield_Gauge_Count.Count + add_Shield_Gauge_cre + 1 > Max_Shield_cre)
        {
            return;
        }
        Player_Shield_Gauge_Count.Enqueue(HP_ONE_Gauge);
        Damage_Director.gameObject.GetComponent<damageDirector>().Order_Shield_Set_Flag = true;
    }

      public void Changeing_HP_Gauge()
      {
          // Pop throws InvalidOperationException on an empty stack, and Dequeue below does the
          // same on an empty queue, so callers need gauges left.
          nawhp = player_Hp_Gauge_Count.Pop();
      }

      public void Changeing_Shield_Gauge()
      {
          nawShield = player_Shield_Gauge_Count.Dequeue();
      }

    private void Get_Items_Pocket()
    {
        if (Get_Item_Flag)
        {
            // The type is copied before the item director's flag is raised. Type 2, from the
            // Item_Point tag, also raises attack damage by 5, for example from 10 to 15.
            Item_Director.gameObject.GetComponent<ItemDirector>().Have_Item_Type = Get_Item_Type;
            if (Get_Item_Type == 2)
            {
                DamageUP();
            }
            Item_Director.gameObject.GetComponent<ItemDirector>().Get_Item_Flag = true;
            Get_Item_Flag = false;
        }    
    }

    private void Play_Action_Animation_Speed()
    {
        // With no key held, the animation freezes at speed 0. Otherwise it runs at the last speed
        // an action set: 1 for walk, jump or attack, and 2 for run.
        if (!Input.anyKey)
        {
            action_Animation_Speed = 0;
        }
        animator.speed = action_Animation_Speed;

    }
    
    public void Restart()
    {
        SetUp_Gauge = true;
    }
}
