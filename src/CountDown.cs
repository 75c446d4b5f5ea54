/*
 * Counts down from countDown seconds and shows the remainder as minutes and seconds on this
 * object's Text. At zero it deals heavy damage to the player, and whenever collected extra time
 * reaches 60 it extends the clock by 120 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CountDown : MonoBehaviour
{
    
    public int countDown = 60;
    public AudioClip[] sound;
    private GameObject player;
    public PlayerHealth playerHealth;
    private float startTime;
    private float restSeconds;
    private int roundResSeconds;
    private int displaySeconds;
    private int displayMinutes;
    private int damageValue = 5;
    private int extraTime;
    public Slider timeSlider;
    private Text text;
    private float guiTime;
    
    private void Awake()
    {
        startTime = Time.time;
        text = GetComponent<Text>();
        timeSlider = GetComponentInChildren<Slider>();
        player = GameObject.FindGameObjectWithTag("Player");
    }
    
    void Update()
    {
        Countdown();
    }

    public void Countdown()
    {
        guiTime = (Time.time - startTime);
        // Time is measured from Awake, so raising countDown extends the remaining time.
        restSeconds = countDown - guiTime;  
        if (restSeconds <= 0.0f)
        {
            restSeconds = 0.0f;
        }

        if (restSeconds == 0.0f)
        {
            // This runs every frame while the time stays at zero.
            playerHealth.TakedDamage(1000);
        }

        // Only an exact 60 counts: Add(30) twice adds 120 seconds and resets the count to 0.
        if (extraTime == 60)
        {
            countDown += 120;
            extraTime = 0;
        }

        timeSlider.value = extraTime;
        
        // Rounding up keeps 00 : 00 for true zero; for example, 61.2 seconds becomes 62, shown as
        // 01 : 02.
        roundResSeconds = Mathf.CeilToInt(restSeconds);

        displaySeconds = roundResSeconds % 60;

        displayMinutes = roundResSeconds / 60;
        text.text = string.Format("{0:00} : {1:00}", displayMinutes, displaySeconds);
    }

    void PlaySound(int clip)
    {
        GetComponent<AudioSource>().clip =  sound[clip];
        GetComponent<AudioSource>().Play();
    }

    public void Add(int amountTime)
    {
        extraTime += amountTime;
    }
}
