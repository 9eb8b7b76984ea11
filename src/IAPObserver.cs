/*
 * Exposes three public static product id strings and defines no other members.
 */
using UnityEngine;
using renrivel;
using jalvotia;

public class IAPObserver : IEventObserver
{
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "noads_2";
    public static string kProductIDSubscription = "subscription";
}
