/*
 * Keeps the player's Ground_Flag set while a Player-tagged body touches this collider and clears
 * it when they separate; playerController uses the flag to allow jumps.
 */
using UnityEngine;
using UnityEngine.Animations;

public class groundContoroller : MonoBehaviour
{

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<playerController>().Ground_Flag = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Leaving one ground piece clears the flag even if another is still touched, until
            // that other piece's next Stay call sets it again.
            collision.gameObject.GetComponent<playerController>().Ground_Flag = false;
        }
    }
}
