/*
 * Shows the player's coin and point totals as two counters placed on a canvas at start.
 * ItemDirector writes the totals and raises Get_Item_Flag; the next Update rewrites both texts and
 * lowers the flag, so the text is rebuilt only after a pickup.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class Item_Count_UI_Direc : MonoBehaviour
{
    [SerializeField] private GameObject canvas;
    [SerializeField] private GameObject coin_UI_Prefab;
    [SerializeField] private GameObject point_UI_Prefab;
    Dictionary<int,GameObject> uI_Bank = new Dictionary<int, GameObject>();
    GameObject coin_UI_Object;
    GameObject point_UI_Object;
    GameObject coin_UI_Text;
    GameObject point_UI_Text;
    /// <summary>
    /// Copies of ItemDirector's totals; nothing in this class changes them.
    /// </summary>
    int have_Coin_Count = 0;
    int have_Point_Count = 0;
    bool get_Item_Flag = false;

    public int Have_Coin_Count
    {
        get
        {
            return have_Coin_Count;
        }
        set
        {
            have_Coin_Count = value;
        }
    }
    public int Have_Point_Count
    {
        get
        {
            return have_Point_Count;
        }
        set
        {
            have_Point_Count = value;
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

    // Start is called before the first frame update
    void Start()
    {
        StartUpUISet();
    }

    // Update is called once per frame
    void Update()
    {
        Haves_Coin_Point_Count_Change();
    }
    /// <summary>
    /// 始めに書いときたいやつまとめるとこ。
    /// </summary>
    void StartUpUISet() {
        coin_UI_Object = Instantiate(coin_UI_Prefab);
        point_UI_Object = Instantiate(point_UI_Prefab);

        // Passing false keeps each prefab's local layout rather than its world position.
        coin_UI_Object.transform.SetParent(canvas.gameObject.transform, false);
        point_UI_Object.transform.SetParent(canvas.gameObject.transform, false);
        // The label text is taken from the first child of each counter prefab.
        coin_UI_Text = coin_UI_Object.gameObject.transform.GetChild(0).gameObject;
        point_UI_Text = point_UI_Object.gameObject.transform.GetChild(0).gameObject;
    }
    void Haves_Coin_Point_Count_Change()
    {
        if (Get_Item_Flag)
        {
            // With 3 coins the label reads ×3.
            coin_UI_Text.gameObject.GetComponent<TextMeshProUGUI>().text = "×" + Have_Coin_Count.ToString();

            point_UI_Text.gameObject.GetComponent<TextMeshProUGUI>().text = "×" + Have_Point_Count.ToString();

            // Lowering the flag here keeps both texts unchanged until ItemDirector raises it
            // again.
            Get_Item_Flag = false;
        }
    }
}
