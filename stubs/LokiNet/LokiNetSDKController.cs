// Stand-in for the LokiNet SDK's controller object: the native SDK sends it messages
// (OnPurchaseSuccess, OnPurchaseFailed, OnRedeemSuccess, OnRedeemFailed) and it raises the matching
// static events. A message's text is the product id, optionally followed by "|" and extra data.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LokiNetSDKController : MonoBehaviour
{
    static LokiNetSDKController instance;
    readonly List<KeyValuePair<string, string>> pending = new List<KeyValuePair<string, string>>();

    public static event Action<string> PurchaseSuccessEvent;
    public static event Action<string> PurchaseFailedEvent;
    public static event Action<string> RedeemSuccessEvent;
    public static event Action<string> RedeemFailedEvent;

    public static LokiNetSDKController SharedInstance()
    {
        if (instance == null)
        {
            var go = new GameObject("LokiNetSDKController");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<LokiNetSDKController>();
        }
        return instance;
    }

    /// <summary>Queues the SDK's answer; it arrives on the next frame, as native messages do.</summary>
    internal void Answer(string message, string text) { pending.Add(new KeyValuePair<string, string>(message, text)); }

    void Update()
    {
        var due = new List<KeyValuePair<string, string>>(pending);
        pending.Clear();
        foreach (var answer in due) SendMessage(answer.Key, answer.Value);
    }

    static string Product(string text)
    {
        int bar = text.IndexOf('|');
        LokiNet.ExtraData = bar < 0 ? string.Empty : text.Substring(bar + 1);
        return bar < 0 ? text : text.Substring(0, bar);
    }

    void OnPurchaseSuccess(string text) { PurchaseSuccessEvent?.Invoke(Product(text)); }
    void OnPurchaseFailed(string text) { PurchaseFailedEvent?.Invoke(Product(text)); }
    void OnRedeemSuccess(string text) { RedeemSuccessEvent?.Invoke(Product(text)); }
    void OnRedeemFailed(string text) { RedeemFailedEvent?.Invoke(Product(text)); }
}
