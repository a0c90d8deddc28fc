/*
 * Pickup behavior for a dropped item. When the player first enters its trigger, the item pops
 * upward and sets the player's item flag and a type code taken from its own tag. After 0.5 seconds
 * it plays particles and sound, and it destroys itself 0.1 seconds after that.
 */
using UnityEngine;

public class ItemController : MonoBehaviour
{
    private Rigidbody2D rigid2D;
    private Collider2D itemCollider2D;
    private float jumpForce = 8f;
    private bool getItems;

    // Start is called before the first frame update
    void Start()
    {
        // This sets the frame-rate target for the whole application, not just for this object.
        Application.targetFrameRate = 60;
        rigid2D = GetComponent<Rigidbody2D>();
        itemCollider2D = GetComponent<Collider2D>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && !getItems)
        {
            itemCollider2D.isTrigger = true;
            rigid2D.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
            collision.gameObject.GetComponent<playerController>().Get_Item_Flag = true;
            collision.gameObject.GetComponent<playerController>().Get_Item_Type = Item_Type();
            // getItems stops a second entry before destruction from setting the player's flag
            // again.
            getItems = true;
            Invoke("GetItem", 0.5f);
        }
    }
    private void GetItem()
    {
        GetComponent<ParticleSystem>().Play();
        gameObject.GetComponent<AudioSource>().Play();
        Invoke("ItemBreak", 0.1f);
    }

    private void ItemBreak()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Tags map to 1 coin, 2 point, 3 shield, 4 card and 5 event. Any other tag falls back to 1,
    /// the same code as a coin.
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
