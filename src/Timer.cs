/*
 * Counts elapsed seconds while started and while the game is not paused, and writes them to
 * timeText each frame as minutes, seconds and hundredths; StopTimer freezes the count, and
 * GetEndTime returns the raw seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    float timer;
    public Text timeText;
    bool running;
    // Start is called before the first frame update
    void Start()
    {
        timeText.text = "00:00.00";
    }

    // Update is called once per frame
    void Update()
    {
        if(!GameManager.paused && running)
        {
            UpdateTime();
        }
    }
    void UpdateTime()
    {
        timer += Time.deltaTime;

        // E.g. 65.237 s gives minute 1 and second 5.237, shown as 01:05.24; minutes of 10 or more
        // drop the leading 0.
        float minute = (int)timer / 60;
        float second = timer % 60;

        string minuteText = "00:";
        string secondText = "00";

        if(minute > 0)
        {
            if(minute < 10)
            {
                minuteText = "0" + minute + ":";
            }
            else
            {
                minuteText = "" + minute + ":";
            }
                
        }
        if(second < 10)
        {
            secondText = "0" + string.Format("{0:0.00}",second);
        }
        else
        {
            secondText = string.Format("{0:0.00}",second);
        }
        timeText.text = minuteText + secondText;
    }
    public void StartTimer()
    {
        running = true;
    }
    public void StopTimer()
    {
        running = false;
    }
    public float GetEndTime()
    {
        return timer;
    }
}
