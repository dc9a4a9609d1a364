/*
 * Shows and pays out the login-event rewards, one slot per entry in GameManager.BonusLoginEvent.
 * Each slot's state decides which UI is visible: 0 shows neither the tick nor the button, 1 shows
 * the collect button, and anything else shows the tick. Collecting a slot in state 1 adds that
 * slot's fixed reward and moves it to state 2.
 */
using UnityEngine;

public class LoginEvent : MonoBehaviour
{
    public GameObject[] btnCollect;
    public GameObject[] ticked;
    // Start is called before the first frame update
    void Start()
    {
        checkBtnCollect();
    }
    // 0 : chua check // 1 : da check // 2 : da nhan
    void checkBtnCollect()
    {
        // Loops over the state array, so ticked and btnCollect need at least as many entries as
        // BonusLoginEvent.
        for (int i = 0; i < GameManager.BonusLoginEvent.Length; i++)
        {
            if (GameManager.BonusLoginEvent[i] == 0)
            {
                ticked[i].SetActive(false);
                btnCollect[i].SetActive(false);
            }
            else if (GameManager.BonusLoginEvent[i] == 1)
            {
                ticked[i].SetActive(false);
                btnCollect[i].SetActive(true);
            }
            else
            {
                ticked[i].SetActive(true);
                btnCollect[i].SetActive(false);
            }
        }
    }
    public void OnclickCollect(int id)
    {
        // Only state 1 pays out, so slots not yet unlocked (0) and slots already collected (2)
        // ignore the click.
        if (GameManager.BonusLoginEvent[id] == 1) // chua nhan
        {
            switch (id)
            {
                case 0: // gold
                    GameManager.totalCoin += 10000;
                    break;
                case 1:// energy
                    GameManager.totalEnergy += 50;
                    break;
                case 2: // stone
                    GameManager.totalStone += 300;
                    break;
                case 3: // ticket
                    GameManager.totalTicket += 30;
                    break;
                case 4: // mat1
                    GameManager.MaterialUpgrade[3] += 20;
                    break;
                case 5: // gem
                    GameManager.totalGem += 200;
                    break;
                case 6: // scroll 
                    GameManager.MaterialCondition[1] += 1;
                    break;
                case 7: // SM
                    GameManager.totalAncientToken += 100;
                    break;
                case 8: // mat2
                    GameManager.MaterialUpgrade[4] += 20;
                    break;
                case 9: // ticket 
                    GameManager.totalTicketRaid += 20;
                    break;
                case 10: // scroll 
                    GameManager.MaterialCondition[0] += 2;
                    break;
                case 11: // mat3
                    GameManager.MaterialUpgrade[5] += 20;
                    break;
                case 12: // gem
                    GameManager.totalGem += 400;
                    break;
                case 13: // scroll 
                    GameManager.MaterialCondition[1] += 2;
                    break;
            }
            // Setting state 2 here blocks a second claim; an id with no case above still moves to
            // state 2 while granting nothing.
            GameManager.BonusLoginEvent[id] = 2; // da nhan
            ticked[id].SetActive(true);
            btnCollect[id].SetActive(false);

        }
    }
}
