using System;
using UnityEngine;

// What the device and the launch give the game.
public static class Settings
{
	// English, German, Spanish, French, Japanese, Russian or Chinese.
	public static string Language = "English";
	public static string DeviceID = string.Empty;
	public static bool Debug;
}

// The launch state. Nothing verifies the time at start, so the game runs on the device clock.
public static class Splash
{
	public static bool PlayOffline;
	public static bool Verified;
	public static bool VerifyKillSwitch;
	public static DateTime TheTime = DateTime.Now;
}

public static class Globals
{
	public static bool OpenedFromNotification;
}

public static class SafeArea
{
	// The part of the screen free of notches: here the whole screen.
	public static Rect GetSafeArea() { return new Rect(0, 0, Screen.width, Screen.height); }
}

public static class App
{
	public static string Name = "the game";
	public static string SystemName = "CivTapper";
	public static string EvbebexURL = "clan";

	public class Product
	{
		public string ID;
		public string Name;
		public Product(string id, string name) { ID = id; Name = name; }
		public string NameLocalized() { return Name; }
	}

	// The store's gold packs, in the order of Game.IAPAmounts.
	public static Product[] IAPProducts = new Product[] {
		new Product("gold0", "Handful of Gold"), new Product("gold1", "Pouch of Gold"), new Product("gold2", "Bag of Gold"),
		new Product("gold3", "Chest of Gold"), new Product("gold4", "Vault of Gold") };
}
