/*
 * Applies damage to the player and to enemies and mirrors the player's state in gauge images.
 * Update first waits for the player to report its HP gauge count, has HPGaugeGenerator build that
 * many gauges and keeps a reference to its stack. PlayerDamageJuge then drains the current shield
 * image, or the current HP gauge when no shield is up, taking the next one once the previous was
 * destroyed. Get_Item_Shield asks the player and the generator for a new shield, and Update also
 * returns a fallen player to the origin and loads the game over scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class damageDirector : MonoBehaviour
{
    //プレイヤー
    [SerializeField] private GameObject uICanvas;
    [SerializeField]
    private GameObject HPGauge_Generator;
    private GameObject player;
    //HPゲージ
    private Stack<GameObject> HpGauge_Stack;
    /// <summary>
    /// This queue and HpGauge_Stack above are the generator's own collections once Shield_set and
    /// Fast_HP_Gauge_Set have run, and null before that.
    /// </summary>
    private Queue<GameObject> Shield_Queue;
    public bool test;
    //バーを減らすHPバー。ダメージを受けた時の１単位分にバーを返す
    GameObject HPGauge_one;
    /// <summary>
    /// HPGauge_one and Shield_one are the gauges currently being drained; Unity compares them equal
    /// to null once destroyed, which is what lets the next one be taken.
    /// </summary>
    GameObject Shield_one;
    //プレイヤー。プレイヤーから受け取ったHPを保管しておくリポジトリ
    private int player_Hp_Gauge_Count;
    //シールドの個数貯蔵箱
    private Queue<int> player_Shield_Gauge_Count;
    //フラグ
    private bool fast_HP_UI_Set_Flag = true;
    bool order_Shield_Set_Flag = false;
    private bool Shield_Set_Flag;
    //ゲージ減らすバリエーション
    float damageGauge;
    //ゲージを上げていいか下げていいか。アイテム受け取った時false。ダメージ受けた時true。
    bool gaugeUpDown;
    public GameObject Player
    {
        get
        {
            return player.gameObject;
        }
        set
        {
            player = value;
        }
    }
    public GameObject UICanvas
    {
        get
        {
            return uICanvas.gameObject;
        }
        set
        {
            uICanvas = value;
        }
    }
    public bool Fast_HP_UI_Set_Flag
    {
        get
        {
            return fast_HP_UI_Set_Flag;
        }
        set
        {
            fast_HP_UI_Set_Flag = value;
        }
    }
    public bool Order_Shield_Set_Flag
    {
        get
        {
            return order_Shield_Set_Flag;
        }
        set
        {
            order_Shield_Set_Flag = value;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update()
    {
        Fast_HP_Gauge_Set();
        FallDown();
        GameOver();
        // test is public, so it shows the shield state in the Inspector.
        test = Shield_Set_Flag;
    }
    /// <summary>
    /// ゲージ操作管制官
    /// </summary>
    void DirectoHPGauge()
    {
        //ゲージを上げる時に発動
        if (gaugeUpDown)
        {
            Shield_set();
            return;
        }
        if (!gaugeUpDown)
        {
            // On damage a waiting shield is taken first, so shields absorb hits before any HP
            // gauge does.
            Set_Shield_Update();
            if (Shield_one != null )
            {
                Shield_Set_Flag = true;
                player.gameObject.GetComponent<playerController>().Shield_Set_Flag = Shield_Set_Flag;

            }
            if (Shield_Set_Flag)
            {
                // With 30 damage the fill drops 0.3 a hit, so a full shield goes 1.0, 0.7, 0.4,
                // 0.1 and is destroyed on the fourth hit at -0.2; the damage beyond the remaining
                // fill is not passed on to the HP gauge.
                Shield_one.GetComponent<Image>().fillAmount-=damageGauge;
                if (Shield_one.GetComponent<Image>().fillAmount <= 0)
                {
                    Destroy(Shield_one.gameObject);
                    Shield_Set_Flag = false;
                    player.gameObject.GetComponent<playerController>().Shield_Set_Flag = Shield_Set_Flag;
                }
            }else
            {
                // Reached only when no shield is up; a new HP gauge is popped if the last one was
                // destroyed.
                Set_Gauge_Update();
                HPGauge_one.GetComponent<Image>().fillAmount -= damageGauge;
                if (HPGauge_one.GetComponent<Image>().fillAmount <= 0)
                {
                    Destroy(HPGauge_one.gameObject);
                }


            }
        }
    }

    /// <summary>
    /// 次のゲージを作る時に毎フレーム呼んでゲージがNULLじゃないかいつ作るかのやつ。
    /// ゲージを新しく作るやつ
    /// </summary>
    void Set_Gauge_Update()
    {
        try
        {
            // Pops only when no gauge is current, so repeated calls keep draining the same gauge;
            // the player is told each time a new one starts.
            if (HPGauge_one == null && HpGauge_Stack.Count != 0)
            {
                HPGauge_one = HpGauge_Stack.Pop();
                player.gameObject.GetComponent<playerController>().Changeing_HP_Gauge();

            }
        }catch
        {
            try
            {
                // Any exception, such as HpGauge_Stack still being null, makes the method retry
                // itself by name after 0.1 seconds, so renaming it breaks the retry.
                Invoke("Set_Gauge_Update", 0.1f);
            }catch
            {
                Debug.Log("Set_Gauge_Update : エラー");
            }
        }
    }
    void Set_Shield_Update()
    {
        // Shield_Queue stays null until the first Shield_set, so damage taken before any shield
        // skips this.
        if (Shield_Queue != null)
        {
            if (Shield_one == null)
            {
                if (Shield_Queue.Count >= 1)
                {
                    Shield_one = Shield_Queue.Dequeue();
                    player.gameObject.GetComponent<playerController>().Changeing_Shield_Gauge();
                }
            }
        }
    }
    /// <summary>
    /// シールドのゲージゲット
    /// </summary>
    public void Get_Item_Shield()
    {
        // Called by ItemDirector for item type 3.
        gaugeUpDown = true;
        DirectoHPGauge();
    }
    /// <summary>
    /// プレイヤーのダメージ
    /// </summary>
    /// <param name="playerHp"></param>
    /// <param name="enemyDamage"></param>
    public void PlayerDamageJuge(ref int playerHp, int enemyDamage)
    {
        // Clamps at zero: 50 HP hit for 30 leaves 20, and 20 HP hit for 30 leaves 0.
        int naw_Hp = playerHp - enemyDamage;
        if(naw_Hp <= 0)
        {
            playerHp = 0;
        }else
        {
            playerHp = naw_Hp;
        }
        // The gauge uses the full enemyDamage even when HP was clamped; 25 damage removes 0.25 of
        // a gauge.
        damageGauge = enemyDamage * 0.01f;
        //ダメージを受けた時はゲージは減る
        gaugeUpDown = false;
        DirectoHPGauge();
    }
    /// <summary>
    /// 敵のダメージ
    /// </summary>
    /// <param name="enemyHp"></param>
    /// <param name="playerDamage"></param>
    public void EnemyDamageJuge(ref int enemyHp, int playerDamage)
    {
        int naw_Hp = enemyHp - playerDamage;
        if (naw_Hp <= 0)
        {
            enemyHp = 0;
        }
        else
        {
            enemyHp = naw_Hp;
        }
    }
    /// <summary>
    /// プレイヤーからゲージを受け取ったら速攻このゲージを用意する。
    /// フラグで管理
    /// </summary>
    void Fast_HP_Gauge_Set()
    {
        //StartでHPバーを済み分用意してフラグの中身がtrueに変わった時に発動させる
        if (Fast_HP_UI_Set_Flag)
        {
            // Checked every frame until the player's gauge count has entries; then exactly that
            // many gauges are built, once.
            if (player.gameObject.GetComponent<playerController>().Player_Hp_Gauge_Count.Count !=0)
            {
                player_Hp_Gauge_Count = player.gameObject.GetComponent<playerController>().Player_Hp_Gauge_Count.Count;
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().HPGaugeUISet(player_Hp_Gauge_Count);
                //HPバーが保管されてる箱である HpGauge_Stack の中身を差し替える
                HpGauge_Stack = HPGauge_Generator.GetComponent<HPGaugeGenerator>().HpGauge_Stack;
                Fast_HP_UI_Set_Flag = false;
                // Takes the top, rightmost gauge as the first one to drain.
                Set_Gauge_Update();
            }
        }
    }
    /// <summary>
    /// シールドの設定
    /// </summary>
    void Shield_set()
    {
        player.gameObject.GetComponent<playerController>().Shield_Gauge_Create_Set();
        //保管から奥その値を受け取る
        player_Shield_Gauge_Count = player.gameObject.GetComponent<playerController>().Player_Shield_Gauge_Count;

        // With a shield already up, its RectTransform is handed over too and Shield_Naw_Set is
        // raised, so ShieldUISet shifts it one step further right.
        if (Shield_one)
        {
            // If HPGauge_one has been destroyed, reading its position throws and the catch uses
            // the gauge on top of the stack instead.
            try
            {
                //渡してから
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().ShieldUI_Set_Position(HPGauge_one.gameObject.GetComponent<RectTransform>().transform.position, Shield_one.gameObject.GetComponent<RectTransform>());
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().Shield_Naw_Set = true;
            }
            catch
            {
                //渡してから
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().ShieldUI_Set_Position(HpGauge_Stack.Peek().gameObject.GetComponent<RectTransform>().transform.position, Shield_one.gameObject.GetComponent<RectTransform>());
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().Shield_Naw_Set = true;
            }
        }
        else
        {

            try
            {
                //渡してから
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().ShieldUI_Set_Position(HPGauge_one.gameObject.GetComponent<RectTransform>().transform.position);
            }catch
            {
                //渡してから
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().ShieldUI_Set_Position(HpGauge_Stack.Peek().gameObject.GetComponent<RectTransform>().transform.position);
            }
        }
                // A shield image is made only when Order_Shield_Set_Flag was raised before this
                // call; it is lowered right after, so each raise gives one image.
                HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().ShieldUISet(Order_Shield_Set_Flag);
                //シールドが保管しられている箱である Shield_Queueの中身を更新
                Shield_Queue = HPGauge_Generator.GetComponent<HPGaugeGenerator>().Shield_Queue;
                Order_Shield_Set_Flag = false;
                Set_Shield_Update();

           
        

        }

    /// <summary>
    /// プレイヤーが奈落に落ちた時リセットする
    /// </summary>
    void FallDown()
    {
        // Returns a player that fell below y = -10 to the world origin; HP is left as it is.
        if (Player.transform.position.y < -10)
        {
            Player.transform.position = Vector3.zero;
        }
    }
    void GameOver()
    {
        // All three must hold: HP at 0, no HP gauge counts left on the player, and the last gauge
        // image destroyed.
        if (Player.gameObject.GetComponent<playerController>().Nawhp == 0 && Player.gameObject.GetComponent<playerController>().Player_Hp_Gauge_Count.Count == 0 && HPGauge_one == null ) {
            Debug.Log("GameOver");
            player.gameObject.GetComponent<playerController>().Restart();
            player.gameObject.GetComponent<playerController>().Saka_Flag = false;

            // fastUI is set back so the next layout again starts from the origin prefab.
            HPGauge_Generator.gameObject.GetComponent<HPGaugeGenerator>().fastUI = true;
            SceneManager.LoadScene("GameOver_Scene");
           
        }
    }
}
