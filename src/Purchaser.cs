using UnityEngine;
using UnityEngine.Events;
using Billing;

/// <summary>
/// Buys products from the store. Kept across scenes.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public static Purchaser instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// The reward runs only when the store answers that the product is paid.
    /// </summary>
    public void BuyProduct(string productId, UnityEvent onSuccessPurchase)
    {
        BillingClient.Purchase(productId, paid =>
        {
            if (paid)
            {
                onSuccessPurchase.Invoke();
            }
            else
            {
                Debug.Log("Purchase not completed: " + productId);
            }
        });
    }
}
