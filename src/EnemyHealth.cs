/*
 * Holds an enemy's health as a public, settable whole number.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public int currHealth = 100;
}
