/*
 * Turns pickups and enemy deaths into item effects. Each frame, if Get_Item_Flag was raised, the
 * item type adds a coin or a point, grants a shield through damageDirector or sets GameClear, and
 * the totals are pushed to Item_Count_UI_Direc. ItemDrop picks an item number from an enemy's tag
 * and has ItemGenerator spawn it where the enemy stood.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;


public class ItemDirector : MonoBehaviour
{
    [SerializeField]
    private GameObject Item_Generator;
    /// <summary>
    /// damage_Director and uI_Item_Count are not serialized, so they have to be assigned through
    /// their properties before a pickup is banked.
    /// </summary>
    private GameObject damage_Director;
    private GameObject uI_Item_Count;
    private Dictionary<int, int> Item_Number = new Dictionary<int, int>();
    private int selectNumber = 1;
    private GameObject ItemObject;
    private int have_Item_Type = 1;
    private bool get_Item_Flag;
    private int banking_Coins_Count = 0;
    private int banking_Points_Count = 0;
    private bool gameClear = false;

    public GameObject UI_Item_Count
    {
        get
        {
            return uI_Item_Count;
        }
        set
        {
            uI_Item_Count = value;
        }
    }
    public GameObject Damage_Director
    {
        get
        {
            return damage_Director;
        }
        set
        {
            damage_Director = value;
        }
    }
    public int Have_Item_Type
    {
        get
        {
            return have_Item_Type;
        }
        set
        {
            have_Item_Type = value;
        }
    }
    public bool Get_Item_Flag
    {
        get
        {
            return get_Item_Flag;
        }
        set
        {
            get_Item_Flag = value;
        }
    }
    public bool GameClear
    {
        get
        {
            return gameClear;
        }
        set
        {
            gameClear = value;
        }
    }
    public int Banking_Coins_Count
    {
        get
        {
            return banking_Coins_Count;
        }
        set
        {
            banking_Coins_Count = value;
        }
    }

    private void Start()
    {
        Application.targetFrameRate = 60;
        // Keys 1 to 5 map to themselves; nothing reads this table.
        for(int i = 1; i <= 5; i++)
        {
            Item_Number[i] = i;
        }
    }
    void Update()
    {
        Banking_Items();
    }
    public void ItemDrop(GameObject enemyObject)
    {
        // An unknown tag keeps selectNumber, which is reset to 1 after every drop, so such an
        // enemy yields item 1.
        switch (enemyObject.tag)
        {
            case "enemy_N":
                selectNumber = 1;
                break;
            case "enemy_R":
                // Random.Range with ints excludes the upper bound, so this gives 1 or 2, and the
                // next case gives 1, 2 or 3.
                selectNumber = UnityEngine.Random.Range(1, 3);
                break;
            case "enemy_SR":
                selectNumber = UnityEngine.Random.Range(1, 4);
                break;
            case "enemy_Boss":
                selectNumber = 5;
                break;
        }
        ItemObject = Item_Generator.GetComponent<ItemGenerator>().Item_Create(selectNumber);
        ItemObject.transform.position = enemyObject.transform.position;
        selectNumber = 1;
    }
    private void Banking_Items()
    {
        if(Get_Item_Flag)
        {
            switch(Have_Item_Type)
            {
                // Type 4 and any other value change no count, yet the UI below is still refreshed.
                case 1:
                    Banking_Coins_Count += 1;
                    break;
                case 2:
                    banking_Points_Count += 1;
                    break;
                case 3:
                    damage_Director.GetComponent<damageDirector>().Get_Item_Shield();
                    break;
                case 5:
                    gameClear = true;
                    break;
            }
            UI_Item_Count.gameObject.GetComponent<Item_Count_UI_Direc>().Have_Coin_Count = Banking_Coins_Count;
            UI_Item_Count.gameObject.GetComponent<Item_Count_UI_Direc>().Have_Point_Count = banking_Points_Count;
            UI_Item_Count.gameObject.GetComponent<Item_Count_UI_Direc>().Get_Item_Flag = true;
        }
        // Cleared every frame whether or not it was set, so several pickups flagged within the
        // same frame are banked only once.
        Get_Item_Flag = false;
    }

}
