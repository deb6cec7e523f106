// Plain stand-ins for the outside services the game calls: the analytics service, which keeps the
// design events and prints each one, and the app store's billing, which never takes a payment.
using System;
using System.Collections.Generic;

public static class AnalyticsService
{
	public static readonly List<string> designEvents = new List<string>();

	public static void DesignEvent(string eventName)
	{
		designEvents.Add(eventName);
		Console.WriteLine("analytics: " + eventName);
	}
}

public static class BillingService
{
	// Always unpaid; only a test's own call may set this (it is internal, seen by the tests alone).
	internal static bool answersPaid;

	public static bool Purchase(string productId)
	{
		Console.WriteLine("store: " + productId + (answersPaid ? " paid" : " unpaid"));
		return answersPaid;
	}
}
