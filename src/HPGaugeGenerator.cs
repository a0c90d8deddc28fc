/*
 * Creates HP gauge and shield gauge images under a canvas and keeps them in a stack and a queue
 * that damageDirector holds by reference and then pops or dequeues from. HP gauges are laid out
 * left to right from the first prefab's position. Shields are placed to the right of a position
 * damageDirector hands in beforehand through ShieldUI_Set_Position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HPGaugeGenerator : MonoBehaviour
{
    [SerializeField] private GameObject canvas;

    [SerializeField] private GameObject HPGauge_UI_Origin_Prefab;
    [SerializeField] private GameObject HPGauge_UI_Variant;
    [SerializeField] private GameObject ShieldGauge_Variant;
    GameObject HPGauge_one;
    GameObject Shield_one;
    RectTransform HPGaugeRect;
    RectTransform S_rect;
    Vector2 Pos;
    Vector2 S_Pos;

    private Stack<GameObject> hpGauge_Stack = new Stack<GameObject>();
    private Queue<GameObject> shield_Queue = new Queue<GameObject>();
    /// <summary>
    /// Horizontal step between neighbouring gauges, added to Pos.x after each one is placed.
    /// </summary>
    private float intervalUI = 120;
    bool startUI = true;
    bool shield_Naw_Set;
    /// <summary>
    /// True until the first gauge of a layout is built; damageDirector sets it back to true on game
    /// over.
    /// </summary>
    public bool fastUI = true;
    public int GeneratoCount = 3;

    public Stack<GameObject> HpGauge_Stack
    {
        get
        {
            return hpGauge_Stack;
        }
        set
        {
            hpGauge_Stack = value;
        }
    }
    public Queue<GameObject> Shield_Queue
    {
        get
        {
            return shield_Queue;
        }
        set
        {
            shield_Queue = value;
        }
    }
    public bool Shield_Naw_Set
    {
        get
        {
            return shield_Naw_Set;
        }
        set
        {
            shield_Naw_Set = value;
        }
    }

    /// <summary>
    /// With fastUI true and a count of 3, i = 1 makes the origin gauge at P, i = 2 a variant at P +
    /// 120 on x, and i = 3 one at P + 240, so the rightmost gauge ends up on top of the stack and
    /// is popped first.
    /// </summary>
    public void HPGaugeUISet(int GeneratoCount)
    {
        for (int i = 1; i <= GeneratoCount; i++)
        {
            if (fastUI)
            {
                HPGauge_one = Instantiate(HPGauge_UI_Origin_Prefab);
                HPGauge_one.transform.SetParent(canvas.transform, false);
                HPGaugeRect = HPGauge_one.GetComponent<RectTransform>();
                Pos = HPGaugeRect.position;
                fastUI = false;
            }
            else if (i >= 2)
            {
                HPGauge_one = Instantiate(HPGauge_UI_Variant);
                HPGauge_one.transform.SetParent(canvas.transform, false);
                HPGaugeRect = HPGauge_one.GetComponent<RectTransform>();
                HPGaugeRect.position = Pos;
            }
            Pos.x += intervalUI;
            HpGauge_Stack.Push(HPGauge_one);
        }
    }
    public void ShieldUISet(bool order_Shield_Set)
    {
        if (order_Shield_Set)
        {
            // Moves the shield recorded by ShieldUI_Set_Position two steps right of S_Pos, which
            // leaves the slot one step right free for the new shield.
            if (Shield_Naw_Set == true && S_rect != null)
            {
                HPGaugeRect = S_rect;
                Pos = S_Pos;
                Pos.x += intervalUI;
                Pos.x += intervalUI;
                HPGaugeRect.position = Pos;
                Shield_Naw_Set = false;

            }
            Shield_one = Instantiate(ShieldGauge_Variant);

            Shield_one.transform.SetParent(canvas.transform, false);
            HPGaugeRect = Shield_one.GetComponent<RectTransform>();
            // Pos and HPGaugeRect are shared with HPGaugeUISet, so this overwrites the HP layout
            // position kept there.
            Pos = S_Pos;
            Pos.x += intervalUI;
            HPGaugeRect.position = Pos;
            Shield_Queue.Enqueue(Shield_one);
        }
    }
    public void ShieldUI_Set_Position(Vector2 Shield_UI_Pos, RectTransform naw_Shield_rect)
    {
        S_rect = naw_Shield_rect;
    }
    public void ShieldUI_Set_Position(Vector2 Shield_UI_Pos)
    {
        S_Pos = Shield_UI_Pos;
    }
}
