/*
 * Links scene objects together at startup. Each Access method gets a component on one serialized
 * object and stores a reference to another object in it. The camera gets the player's center and
 * the damage director gets the player. The item director, enemy generator and player get the
 * director objects they use. The looping background AudioSource is also set here.
 */
using UnityEngine;


public class GameObject_Hub_Contoroller : MonoBehaviour
{
    [SerializeField]
    private GameObject main_Camera;
    [SerializeField]
    private GameObject damage_Director;
    [SerializeField]
    private GameObject item_Director_Prefab;
    [SerializeField]
    private GameObject Enemy_Generatoor;
    [SerializeField]
    private GameObject player_Object;


    // Start is called before the first frame update
    void Start()
    {
        // These references are set in this Start, and other scripts' Start calls may run before
        // it, so the references are safe to read only from Update onward.
        Access_Main_Camera(); 
        Access_Damage_Director();
        Access_Item_Director();
        Access_Enemy_Generatoor();
        Access_Player_Object();
        gameObject.GetComponent<AudioSource>().loop = true;
    }


    private void Access_Main_Camera()
    {
        main_Camera.gameObject.GetComponent<CameraController>().PlayerCenter = player_Object.GetComponent<playerController>().PlayerCenter;
    }

    private void Access_Damage_Director()
    {
        damage_Director.gameObject.GetComponent<damageDirector>().Player = player_Object;
    }

    private void Access_Item_Director()
    {
        item_Director_Prefab.gameObject.GetComponent<ItemDirector>().Damage_Director = damage_Director.gameObject;
        // The item-count UI is taken as the first child of the damage director's UICanvas, so
        // reordering that canvas's children changes which object the item director receives.
        item_Director_Prefab.gameObject.GetComponent<ItemDirector>().UI_Item_Count = damage_Director.gameObject.GetComponent<damageDirector>().UICanvas.gameObject.transform.GetChild(0).gameObject;
    }

    private void Access_Enemy_Generatoor()
    {
        Enemy_Generatoor.gameObject.GetComponent<enemy_Generator>().PlayerObject = player_Object.gameObject;
        Enemy_Generatoor.gameObject.GetComponent<enemy_Generator>().Item_Director_Prefab = item_Director_Prefab.gameObject;
        Enemy_Generatoor.gameObject.GetComponent<enemy_Generator>().Damage_Director = damage_Director.gameObject;
    }

    private void Access_Player_Object()
    {
        player_Object.gameObject.GetComponent<playerController>().Damage_Director = damage_Director.gameObject;
        player_Object.gameObject.GetComponent<playerController>().Item_Director = item_Director_Prefab.gameObject;
    }
}
