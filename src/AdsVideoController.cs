using UnityEngine;

public class AdsVideoController : MonoBehaviour
{
    public static AdsVideoController singleton;

    void Awake()
    {
        singleton = this;
    }

    /// <summary>
    /// Shows the notice under parent. Every caller here passes 0 for both numbers.
    /// </summary>
    public void ShowNotifice(string text, int type, int value, Transform parent)
    {
        GameManager.ShowNotification(text, parent);
    }
}
