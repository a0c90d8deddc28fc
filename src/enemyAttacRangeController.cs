/*
 * Enemy counterpart of the player's attack window. AttackRangeFilled shows the effect and enables
 * the circle trigger for 0.1 seconds, and the player entering it takes the enemy's
 * EnemyAttackDamage. If the player's Shield_Set_Flag is set, the damage goes to NawShield;
 * otherwise it goes to Nawhp. Either value is passed by ref to the damage director's
 * PlayerDamageJuge and written back.
 */
using UnityEngine;


public class enemyAttacRangeController : MonoBehaviour
{
    [SerializeField]
    private GameObject enemy;
    [SerializeField]
    private GameObject enamyAttackEffect;

    private Vector3 defPosition;
    private CircleCollider2D circleCollider2D;
    private bool AttackLanded;

    void Start()
    {
        // The effect and trigger start off, so the player can only be hit during a window opened
        // by AttackRangeFilled.
        enamyAttackEffect.SetActive(false);
        circleCollider2D = GetComponent<CircleCollider2D>();
        circleCollider2D.enabled = false;

    }      

    public void AttackRangeFilled()
    {
        enamyAttackEffect.SetActive(true);
        circleCollider2D.enabled = true;
        // OffAttackEffect, found by name, also resets AttackLanded, which lets the next window
        // land a hit.
        Invoke("OffAttackEffect",0.1f);
    }

    private void OnTriggerEnter2D(Collider2D collision) 
    {
        // AttackLanded stops a second player collider or a re-entry from hitting twice before
        // OffAttackEffect clears it.
        if (collision.gameObject.tag == "Player" && !AttackLanded)
        {
            AttackLanded = true;
            HitAttack(collision.gameObject);
        }
    }

    private void HitAttack(GameObject playerObject)
    {
        // The damage is read at hit time, so the tag-based value from enemyController's
        // Enemy_Level applies.
        int enemyAttackDamage = enemy.GetComponent<enemyController>().EnemyAttackDamage;
        if (playerObject.gameObject.GetComponent<playerController>().Shield_Set_Flag)
        {
            int NawShield = playerObject.gameObject.GetComponent<playerController>().NawShield;
            enemy.GetComponent<enemyController>().Damage_Director.gameObject.GetComponent<damageDirector>().PlayerDamageJuge(ref NawShield,enemyAttackDamage);
            playerObject.gameObject.GetComponent<playerController>().NawShield = NawShield;
        }
        else if (!playerObject.gameObject.GetComponent<playerController>().Shield_Set_Flag)
        {
            int Nawhp = playerObject.gameObject.GetComponent<playerController>().Nawhp;
            enemy.GetComponent<enemyController>().Damage_Director.gameObject.GetComponent<damageDirector>().PlayerDamageJuge(ref Nawhp,enemyAttackDamage);
            playerObject.gameObject.GetComponent<playerController>().Nawhp = Nawhp;
        }

    }        

    private void OffAttackEffect()
    {
        enamyAttackEffect.SetActive(false);
        circleCollider2D.enabled = false;
        AttackLanded = false;
    }
}
