/*
 * Buys productID through Purchaser.instance, passing along the inspector-configured
 * onSuccessPurchase event.
 */
using UnityEngine;
using UnityEngine.Events;

public class hdr_IAPListener : MonoBehaviour
{
    public string productID;

    [SerializeField] private UnityEvent onSuccessPurchase;

    public void Buy()
    {
        print(productID);
        Purchaser.instance.BuyProduct(productID, onSuccessPurchase);
    }
}
