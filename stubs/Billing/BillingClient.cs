// Stand-in for the app store's billing service: no store here. Every purchase is answered unpaid;
// only a test's own call to AnswerPaidForTest makes it answer paid.
using System;
using UnityEngine;

namespace Billing
{
    public static class BillingClient
    {
        static bool answerPaid;

        public static void AnswerPaidForTest(bool paid) => answerPaid = paid;

        public static void Purchase(string productId, Action<bool> onAnswer)
        {
            Debug.Log("Store: " + productId + (answerPaid ? " paid" : " not paid"));
            onAnswer(answerPaid);
        }

        internal static void Reset() => answerPaid = false;
    }
}
