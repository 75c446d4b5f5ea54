/*
 * Controls a canvas on the same object and pauses or unpauses the game through the global time
 * scale.
 */
using UnityEngine;

public class AfterAd : MonoBehaviour
{
    private Canvas canvas;

    private void Awake()
    {
        canvas = GetComponent<Canvas>();
    }
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    public void ShowCanvas()
    {
        canvas.enabled = true;
    }

    public void Pause()
    {
        // Toggles: 0 becomes 1, and any nonzero value becomes 0.
        Time.timeScale = (Time.timeScale == 0) ? 1 : 0;
    }

    public void ResumeButton()
    {
        canvas.enabled = false;
        Pause();
    }
}
