/*
 * Registers the item prefabs under numbers 1, 2, 3 and 5 in Start and instantiates a new copy of
 * one on request.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemGenerator : MonoBehaviour
{
    Dictionary<int, GameObject> Item_Bank = new Dictionary<int, GameObject>();
    [SerializeField]
    private GameObject Item_1;
    [SerializeField]
    private GameObject Item_2;
    [SerializeField]
    private GameObject Item_3;
    [SerializeField]
    private GameObject Item_5;
    private void Start()
    {
        Application.targetFrameRate = 60;
        Item_Bank[1] = Item_1;
        Item_Bank[2] = Item_2;
        Item_Bank[3] = Item_3;
        Item_Bank[5] = Item_5;
    }

    /// <summary>
    /// A number with no entry, such as 4, throws KeyNotFoundException.
    /// </summary>
    public GameObject Item_Create(int Item_Number)
    {
        return Instantiate(Item_Bank[Item_Number]);
    }
}
