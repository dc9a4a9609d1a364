using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store for the event packs. A purchase that the store completes grants its pack and lowers
/// the pack's limit; a failed one changes nothing.
/// </summary>
public class InappController : MonoBehaviour, IStoreListener
{
    public static IStoreController m_StoreController;

    static readonly string[] productIds =
    {
        "com.mirorex.legend.guardians.event.bundle1",
        "com.mirorex.legend.guardians.event.bundle2",
        "com.mirorex.legend.guardians.event.bundle3",
        "com.mirorex.legend.guardians.event.snowman1"
    };
    /// <summary>Event items of each kind in bundles 1 to 3, and snowmen in the snowman pack.</summary>
    static readonly int[] packAmount = { 10, 25, 50, 100 };

    void Awake()
    {
        ConfigurationBuilder builder = new ConfigurationBuilder();
        foreach (string id in productIds)
        {
            builder.AddProduct(id, ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
    }

    public static void Buy(string productId)
    {
        m_StoreController.InitiatePurchase(productId);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        int pack = Array.IndexOf(productIds, e.purchasedProduct.definition.id);
        if (pack == 3)
        {
            GameManager.numberSnowman += packAmount[pack];
        }
        else
        {
            for (int i = 0; i < GameManager.numberItemEvent.Length; i++)
            {
                GameManager.numberItemEvent[i] += packAmount[pack];
            }
        }
        GameManager.limitBuyEvent[pack]--;
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed " + product.definition.id + ": " + reason);
    }
}
