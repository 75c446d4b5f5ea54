/*
 * Holds player health, which TakedDamage lowers by the given amount.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public int currentHealth = 100;

    public void TakedDamage(int amount)
    {
        currentHealth -= amount;
    }
}
