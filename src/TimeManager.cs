/*
 * Pauses or resumes game time through Unity's global time scale, keeping a public flag in step
 * with the chosen state.
 */
using UnityEngine;

public static class TimeManager
{
    public static bool TimeIsPaused = false;
    public static void TimePaused(bool t_paused)
    {
        if (t_paused)
        {
            Time.timeScale = 0.0000001f;
            TimeIsPaused = true;
        }
        else
        {
            Time.timeScale = 1f;
            TimeIsPaused = false;
        }
    }
}
