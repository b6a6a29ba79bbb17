/*
 * Keeps a stopwatch based on Time.timeSinceLevelLoad, minus the time spent paused. Increment and
 * Decrement shift its start point. Toggle returns true once each time timeDelay seconds pass.
 * Update writes whole seconds to the TextMesh on the object named TimerDisplay on frames where
 * Toggle is false.
 */
using UnityEngine;

///<summary>
///Attach "Timer" component to the game object, which display's the time on the screen,which is holding this script.
///Name the GameObject as "TimerDisplay".
/// </summary>

public class Timer : MonoBehaviour
{
    bool isStarted;
    bool isPaused;
    float timeDelay;
    GameObject TimeForDisplay;
    TextMesh TM;

    /// <summary>
    /// Fields hold -1 until Start calls reset.
    /// </summary>
    double start = -1,
    startTime = -1,
    seconds = -1,
    start_paused_seconds = -1,
    paused_seconds = -1;
    public void reset()
    {
        // Start sets isStarted back to true right after calling this.
        isStarted = false;
        start_paused_seconds = 0.0;
        paused_seconds = 0.0;
        isPaused = false;
        start = Time.timeSinceLevelLoad;
        startTime = 0.0;
    }
    void Update()
    {
        if (Toggle() == false)
        {
            TM.text = ((int)seconds).ToString() + "Seconds";
        }
	
    }
    // Use this for initialization
    public void Start()
    {
        // Needs an active object named TimerDisplay with a TextMesh; otherwise Find returns null
        // and the next line throws.
        TimeForDisplay = GameObject.Find("TimerDisplay");
        TM = TimeForDisplay.GetComponent<TextMesh>();

        reset();
        startTime = 0.0;
        start = Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;
       
    }
    public void pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }
    public void resume()
    {
        isPaused = false;
        // Adds the length of the pause. Pausing at 10 and resuming at 14 adds 4, so at 20 elapsed
        // time is 20 minus start minus 4.
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
    }
    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }
    public void Increment(float t)
    {
        // Moving start later lowers elapsed time. A start later than now would make it negative,
        // so the timer resets instead; Decrement likewise resets if start drops below 0.
        start += t;
        if (start > Time.timeSinceLevelLoad)
            reset();
    }
    public void Decrement(float t)
    {
        start -= t;
        if (start < 0)
            reset();
    }
    public int GetElapsedTime()
    {

        // While paused it returns the last computed value, frozen.
        if (isPaused == false)
        {
            seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
            return (int)seconds;
        }
        else
            return (int)seconds;
    }
    public float GetElapsedSeconds()
    {
        if (isPaused == false)
        {
            seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
            return (float)seconds;
        }
        else
            return (float)seconds;

    }
  
    public bool Toggle()
    {
        if (isPaused == false)
        {
            seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
            // With timeDelay 5 it returns true at 5, 10, 15 and so on. With the default 0 it
            // returns true on every unpaused frame.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                return true;
            }           
            return false;
        }
        return false;
    }
}
