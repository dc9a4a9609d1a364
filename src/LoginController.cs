using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoginController : MonoBehaviour
{
    /// <summary>
    /// Checks in for today's login bonus, then starts the game through the Loading scene.
    /// </summary>
    public void OnClickStart()
    {
        CheckInLoginEvent();
        GameManager.indexLoading = 0;
        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// On a new day the next slot that was not checked in (0) becomes checked in (1).
    /// </summary>
    static void CheckInLoginEvent()
    {
        int today = (DateTime.Today - DateTime.MinValue).Days;
        if (GameManager._saveLoginEvent != today)
        {
            int slot = Array.FindIndex(GameManager.BonusLoginEvent, state => state == 0);
            if (slot >= 0)
            {
                GameManager.BonusLoginEvent[slot] = 1;
            }
            GameManager._saveLoginEvent = today;
        }
    }
}
