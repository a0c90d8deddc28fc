/*
 * Box version of a pickup. On the player's first trigger entry it sets the player's item flag and
 * a type code from its tag, then plays its particles and fires the Animator's boxOpen trigger.
 * Unlike a dropped item, the box stays in the scene.
 */
using UnityEngine;
using UnityEngine.Animations;

public class Item_BoxController : MonoBehaviour
{
    private Collider2D itemCollider2D;
    private Animator animator;
    private bool getItems;


    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        itemCollider2D = GetComponent<Collider2D>();
        animator = gameObject.GetComponent<Animator>();
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && !getItems)
        {
            collision.gameObject.GetComponent<playerController>().Get_Item_Flag = true;
            collision.gameObject.GetComponent<playerController>().Get_Item_Type = Item_Type();
            // getItems makes the box give its item only once; later entries do nothing.
            getItems = true;
            GetComponent<ParticleSystem>().Play();
            animator.SetTrigger("boxOpen");
        }
    }

    /// <summary>
    /// Uses the same mapping as the dropped item: the tags give codes 1 to 5, and an unknown tag
    /// gives 1.
    /// </summary>
    private int Item_Type()
    {
        int num = 1;
        switch (gameObject.tag)
        {
            case "Item_coin":
                num = 1;
                break;
            case "Item_Point":
                num = 2;
                break;
            case "Item_Shield":
                num = 3;
                break;
            case "Item_Card":
                num = 4;
                break;
            case "Item_Event":
                num = 5;
                break;

        }
        return num;
    }
}
