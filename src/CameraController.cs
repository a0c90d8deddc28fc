/*
 * Follows the player's center object on both axes every frame. Once the center's parent is at x <=
 * -5 or x >= 485, it stops tracking horizontally but still follows vertically. PlayerCenter is
 * assigned from outside by the hub object.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private GameObject playerCenter;
    public GameObject PlayerCenter
    {
        get { return playerCenter; }
        set { playerCenter = value; }
    }

    void Update()
    {
        Vector3 CenterPos = PlayerCenter.transform.position;
        if (playerCenter.transform.parent.gameObject.transform.position.x <= -5 || playerCenter.transform.parent.gameObject.transform.position.x >= 485)
        {
            transform.position = new Vector3(transform.position.x, CenterPos.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(CenterPos.x, CenterPos.y, transform.position.z);
        }
    }
}
