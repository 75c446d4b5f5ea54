/*
 * Lets an enemy damage the player-tagged object while it is inside this enemy's trigger collider.
 * Attacks come at most once per timeBetweenAttacks seconds and only while the enemy still has
 * health, and the Attack animator flag is set on entry and cleared on exit.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    
    public float timeBetweenAttacks = 0.5f;
    public int attackDamage = 5;
    public int addHealth = 50;
    
    private Animator anim;
    private GameObject player;
    private PlayerHealth playerHealth;
    private EnemyHealth enemyHealth;
    private bool playerInRange;
    
    /// <summary>
    /// Starting above the interval lets the first attack land on the first frame the player is in
    /// range.
    /// </summary>
    private float timer = 3.0f;
    
    private void Awake()
    {
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        playerHealth = player.GetComponent<PlayerHealth>();
        enemyHealth = GetComponent<EnemyHealth>();
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.gameObject == player)
        {
            playerInRange = true;
            anim.GetComponent<Animator>().SetBool("Attack", true);
        }
    }
    
    void OnTriggerExit (Collider other)
    {
        if (other.gameObject == player)
        {
            playerInRange = false;
            anim.GetComponent<Animator>().SetBool("Attack", false);
        }
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= timeBetweenAttacks && playerInRange && enemyHealth.currHealth > 0)
        {
            Attack();
        }

        if (!playerInRange)
        {
            playerHealth.currentHealth = playerHealth.currentHealth;
        }
    }

    private void Attack()
    {
        // The cooldown restarts on every attempt, even when the player's health is already zero
        // and no damage is dealt.
        timer = 0.0f;
        if(playerHealth.currentHealth > 0)
        {
            playerHealth.TakedDamage(attackDamage); 
        }
    }
    
    
}
