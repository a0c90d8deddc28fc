/*
 * Sets the player's Saka_Flag while a Player-tagged collider stays in this trigger and clears it
 * on exit; while the flag is set and the player is grounded, playerController sets walking
 * velocity directly.
 */
using UnityEngine;

public class saka_Juge_Contoroller : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            collision.GetComponent<playerController>().Saka_Flag = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.GetComponent<playerController>().Saka_Flag = false;
        }
    }
}
