/*
 * Turns the player's attack into a brief hit window. AttackRangeFilled shows the effect, enables
 * the circle trigger and plays a sound, and OffAttackEffect closes both 0.1 seconds later. While
 * the window is open, an enemy-layer collider entering the trigger is damaged through the damage
 * director and then knocked back.
 */
using UnityEngine;

public class AttackRangeController : MonoBehaviour
{
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private GameObject attackEffect;

    private CircleCollider2D circleCollider2D;
    private Vector3 defDirection;



    // Start is called before the first frame update
    void Start()
    {
        // Start leaves the trigger off, so enemies already overlapping it are not hit until an
        // attack opens it.
        attackEffect.SetActive(false);
        circleCollider2D = GetComponent<CircleCollider2D>();
        circleCollider2D.enabled = false;
    }

   

    public void AttackRangeFilled()
    {
        attackEffect.SetActive(true);
        circleCollider2D.enabled = true;
        gameObject.GetComponent<AudioSource>().Play();
        // Invoke finds OffAttackEffect by its name, so renaming that method would stop the window
        // from closing.
        Invoke("OffAttackEffect", 0.1f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("enemy"))
        {
            // Any exception from either call, such as a missing component on the enemy, is caught
            // and logged, and a throw in HitAttack also skips the knockback.
            try
            {
                HitAttack(collision.gameObject);
                EnemyNockBack(collision.gameObject);
            }
            catch
            {
                Debug.Log("NO'Hit");
            }



        }

    }

    private void HitAttack(GameObject enemyObject)
    {
        int playerAttackDamage = player.GetComponent<playerController>().PlayerAttackDamage;
        int Nawhp = enemyObject.GetComponent<enemyController>().Nawhp;
        // An enemy at 0 HP or below is not damaged again. Nawhp is an int copy, so only the
        // write-back on the next line changes the enemy.
        if (Nawhp > 0)
        {
            player.GetComponent<playerController>().Damage_Director.GetComponent<damageDirector>().EnemyDamageJuge(ref Nawhp,playerAttackDamage);
            enemyObject.GetComponent<enemyController>().Nawhp = Nawhp;
            return;
        }
        Debug.Log("NO'Hit");

    }

    private void EnemyNockBack(GameObject enemyObject)
    {
        enemyObject.GetComponent<enemyController>().NockBackMove();
    }

    private void OffAttackEffect()
    {
        attackEffect.SetActive(false);
        circleCollider2D.enabled = false;
    }
}
