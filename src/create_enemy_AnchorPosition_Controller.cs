/*
 * A hidden spawn anchor that asks the enemy generator for enemies at its own position. Update
 * schedules Create_Enemy, which picks an enemy number. If the anchor is not marked done,
 * Create_Enemy passes the position and number to the generator and raises the generator's create
 * flag. The done mark is cleared every delta_span seconds, so each anchor sends at most one
 * request per 20-second window.
 */
using UnityEngine;

public class create_enemy_AnchorPosition_Controller : MonoBehaviour
{
    [SerializeField]
    private GameObject enemy_Generator;
    private bool start_cre_Flag = true;
    private Vector3 AnchorPosition;
    private float delta_span = 20f;
    private int enemy_Number = 1;
    public int cre_turn = 1;
    public bool repeat_Flag = false;
    private bool cre_End_Flag = false;
    public int cre_type = 2;

    // Start is called before the first frame update
    void Start()
    {
        AnchorPosition = this.transform.position;
        this.GetComponent<SpriteRenderer>().enabled = false;
    }
    private float delta = 0;
    // Update is called once per frame
    void Update()
    {
        if (start_cre_Flag)
        {
            // cre_turn scales the delay by 0.1 seconds per turn, so anchors with turns 1, 2 and 3
            // fire 0.1, 0.2 and 0.3 seconds in.
            Invoke("Create_Enemy", cre_turn * 0.1f);
            start_cre_Flag = false;
        }
        if (repeat_Flag)
        {
            // With repeat_Flag set, a new Invoke is queued every frame. While cre_End_Flag is set,
            // those calls only reroll enemy_Number.
            Invoke("Create_Enemy", cre_turn * 0.1f);
        }
        

        delta += Time.deltaTime;
        if (delta > delta_span)
        {
            delta = 0.0f;
            cre_End_Flag = false;
        }
    }

    private void Create_Enemy()
    {
        Number_Select();
        if (!cre_End_Flag)
        {
            this.enemy_Generator.gameObject.GetComponent<enemy_Generator>().Enemy_Position = AnchorPosition;
            this.enemy_Generator.gameObject.GetComponent<enemy_Generator>().Enemy_Number = enemy_Number;
            this.enemy_Generator.gameObject.GetComponent<enemy_Generator>().Enemy_cre_Flag = true;
            cre_End_Flag = true;
        }
    }

    private void Number_Select()
    {
        int number = 1;
        if (cre_type == 1)
        {
            cre_type = 2;
        }
        // Integer Random.Range excludes its upper bound. Type 2 gives 4, 5 or 6, type 3 gives 7 or
        // 8, and type 4 always gives 9. Any type not listed keeps 1.
        switch (cre_type)
        {
            case 1:
                number = Random.Range(1, 4);
                break;
            case 2:
                number = Random.Range(4, 7);
                break;
            case 3:
                number = Random.Range(7, 9);
                break;
            case 4:
                number = 9;
                break;
        }
        enemy_Number = number;
    }
}
