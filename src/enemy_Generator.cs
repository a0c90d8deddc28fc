/*
 * Spawns enemies on request. Start files nine prefabs under numbers 1 to 9, and whenever
 * Enemy_cre_Flag is raised the next Update instantiates the prefab for Enemy_Number, links the
 * player, item director and damage director into its enemyController, moves it to Enemy_Position
 * and lowers the flag. Raising the flag several times within one frame gives a single enemy.
 */
using System.Collections.Generic;
using UnityEngine;
public class enemy_Generator : MonoBehaviour
{
    Dictionary<int,GameObject> enemy_Bank = new Dictionary<int, GameObject>();
    /// <summary>
    /// enemy_Objectはrandom使ってランダムな敵をだして
    /// enemy_Objectにはプレハブを入れると判断してください。
    /// </summary>
    [SerializeField]
    private GameObject enemy_1_Prefab;
    [SerializeField]
    private GameObject enemy_2_Prefab;
    [SerializeField]
    private GameObject enemy_3_Prefab;
    [SerializeField]
    private GameObject enemy_4_Prefab;
    [SerializeField]
    private GameObject enemy_5_Prefab;
    [SerializeField]
    private GameObject enemy_6_Prefab;
    [SerializeField]
    private GameObject enemy_7_Prefab;
    [SerializeField]
    private GameObject enemy_8_Prefab;
    [SerializeField]
    private GameObject enemy_9_Prefab;
    GameObject enemy_Object;
    bool enemy_cre_Flag = false;
    GameObject playerObject;
    GameObject item_Director_Prefab;
    GameObject damage_Director;
    /// <summary>
    /// Read when the spawn happens, not when the flag is raised, so the last value written before
    /// that Update is used.
    /// </summary>
    int enemy_Number = 1;
    /// <summary>
    /// Spawn point used until Enemy_Position is set.
    /// </summary>
    Vector3 enemy_Position = new Vector3(10,0,0);
    /// <summary>
    /// The getters here dereference their fields, so reading one that was never assigned throws
    /// NullReferenceException.
    /// </summary>
    public GameObject PlayerObject
    {
        get
        {
            return playerObject.gameObject;
        }
        set
        {
            playerObject = value;
        }
    }
    public GameObject Item_Director_Prefab
    {
        get
        {
            return item_Director_Prefab.gameObject;
        }
        set
        {
            item_Director_Prefab = value;
        }
    }
    public GameObject Damage_Director
    {
        get
        {
            return damage_Director.gameObject;
        }
        set
        {
            damage_Director = value;
        }
    }
    public bool Enemy_cre_Flag
    {
        get
        {
            return enemy_cre_Flag;
        }
        set
        {
            enemy_cre_Flag = value;
        }
    }
    public int Enemy_Number
    {
        get
        {
            return enemy_Number;
        }
        set
        {
            enemy_Number = value;
        }
    }
    public Vector3 Enemy_Position
    {
        get
        {
            return enemy_Position;
        }
        set
        {
            enemy_Position = value;
        }
    }
    void Start()
    {
        Application.targetFrameRate = 60;
        Banking_enemy();
    }
    //メインルーティン
    void Update()
    {
        if (Enemy_cre_Flag == true)
        {
            Enemy_Emit(enemy_Number);
            Enemy_cre_Flag = false;
        }
    }
    void Enemy_Emit(int enemy_Number_F)
    {
        // A number outside 1 to 9 throws KeyNotFoundException before anything is created.
        enemy_Object = Instantiate(enemy_Bank[enemy_Number_F]);
        try
        {
            // An unassigned PlayerObject throws inside this try and is only logged, so the enemy
            // still spawns without a player link.
            enemy_Object.gameObject.GetComponent<enemyController>().PlayerObject = PlayerObject.gameObject;
        }catch
        {
            Debug.Log("紐付け失敗");
        }
        // These two links sit outside any try, so an unassigned one throws here, after
        // instantiation and before the enemy is moved to enemy_Position.
        enemy_Object.gameObject.GetComponent<enemyController>().Item_Director_Prefab = Item_Director_Prefab.gameObject;
        enemy_Object.gameObject.GetComponent<enemyController>().Damage_Director = Damage_Director.gameObject;
        enemy_Object.gameObject.transform.position = enemy_Position;
    }
    /// <summary>
    /// 銀行方式で敵のプレハブを番号に登録する
    /// </summary>
    void Banking_enemy()
    {
        // Keys match Enemy_Number; an empty prefab slot is stored as null and fails only when that
        // number is spawned.
        enemy_Bank[1] = enemy_1_Prefab;
        enemy_Bank[2] = enemy_2_Prefab;
        enemy_Bank[3] = enemy_3_Prefab;
        enemy_Bank[4] = enemy_4_Prefab;
        enemy_Bank[5] = enemy_5_Prefab;
        enemy_Bank[6] = enemy_6_Prefab;
        enemy_Bank[7] = enemy_7_Prefab;
        enemy_Bank[8] = enemy_8_Prefab;
        enemy_Bank[9] = enemy_9_Prefab;
    }
}
