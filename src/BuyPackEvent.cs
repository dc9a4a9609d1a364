/*
 * Runs the event shop panel for four purchasable packs. On start it sets each buy button's enabled
 * state and remaining-limit label from GameManager.limitBuyEvent, then fills the price labels from
 * the store controller. Update keeps the owned event item counts current every frame. A click
 * hands the matching product ID to InappController.Buy, and index 0 to 3 means the same pack for
 * prices, buttons and purchases.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using Hellmade.Sound;
using Spine.Unity;
using UI;
using I2.Loc;
using DarkTonic.MasterAudio;
using Framework.UI;
using UnityEngine.EventSystems;
public class BuyPackEvent : MonoBehaviour
{
    public Text[] _textNumberItemEvent;
    public Text[] _textNumberLimit;
    public Text[] _textPrice;
    public Button[] _button;
    public DailyRewards _dailyReward;

    void Start()
    {
        // Limits are set before prices, and SetTextPrice reads InappController.m_StoreController,
        // so the store must already be initialized when this object starts.
        SetText();
        SetTextPrice();
    }

    void Update()
    {
        // Polling every frame means counts changed elsewhere appear without an explicit refresh.
        for (int i = 0; i < _textNumberItemEvent.Length; i++)
        {
            _textNumberItemEvent[i].text = GameManager.numberItemEvent[i].ToString();
        }
    }

    void SetTextPrice()
    {
        // Entries 0 to 2 are the three bundles and entry 3 is the snowman pack, in the same order
        // as the cases in OnclickBuy.
        _textPrice[0].text = string.Format(System.Globalization.CultureInfo.GetCultureInfo("de-DE"), "{0:n0}", InappController.m_StoreController.products.WithID("com.mirorex.legend.guardians.event.bundle1").metadata.localizedPriceString);
        _textPrice[1].text = string.Format(System.Globalization.CultureInfo.GetCultureInfo("de-DE"), "{0:n0}", InappController.m_StoreController.products.WithID("com.mirorex.legend.guardians.event.bundle2").metadata.localizedPriceString);
        _textPrice[2].text = string.Format(System.Globalization.CultureInfo.GetCultureInfo("de-DE"), "{0:n0}", InappController.m_StoreController.products.WithID("com.mirorex.legend.guardians.event.bundle3").metadata.localizedPriceString);
        _textPrice[3].text = string.Format(System.Globalization.CultureInfo.GetCultureInfo("de-DE"), "{0:n0}", InappController.m_StoreController.products.WithID("com.mirorex.legend.guardians.event.snowman1").metadata.localizedPriceString);
    }

    public void SetText()
    {
        for (int i = 0; i < _textNumberLimit.Length; i++)
        {
            // A count of zero or less disables the button and applies the gray material from
            // DailyRewards, while a positive count restores the default material by setting null.
            // For example, a limit of 2 gives an active button labeled with the localized limit
            // text followed by ": 2".
            if (GameManager.limitBuyEvent[i] > 0)
            {
                _button[i].interactable = true;
                _button[i].GetComponent<Image>().material = null;
            }
            else
            {
                _button[i].interactable = false;
                _button[i].GetComponent<Image>().material = _dailyReward._Gray;
            }
            _textNumberLimit[i].text = ScriptLocalization.Get("UIText/txt_AUI_Limit") + ": " + GameManager.limitBuyEvent[i];
        }
        _dailyReward.checkPointRedEvent();
    }

    public void OnclickBuy(int idBuy)
    {
        switch (idBuy)
        {
            case 0:
                InappController.Buy("com.mirorex.legend.guardians.event.bundle1");
                break;
            case 1:
                InappController.Buy("com.mirorex.legend.guardians.event.bundle2");
                break;
            case 2:
                InappController.Buy("com.mirorex.legend.guardians.event.bundle3");
                break;
            case 3:
                InappController.Buy("com.mirorex.legend.guardians.event.snowman1");
                break;
        }
    }
}
