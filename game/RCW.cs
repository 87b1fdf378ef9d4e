/*
 * Exposes remote-config values as static properties, each reading the RemoteConfig held by
 * ElephantCore.Instance. The key equals the property name, and the second argument is a fallback
 * value. Nothing is cached, so every access is a fresh lookup that reflects whatever configuration
 * is loaded at that moment. List-like settings come back as raw strings, leaving splitting and
 * number parsing to callers.
 */
using Cinemachine;
using DG.Tweening;
using ElephantSDK;
using UnityEngine;
using Random = UnityEngine.Random;
public static class RCW
{
	/// <summary>
	/// Every getter below goes through this, so each call resolves ElephantCore.Instance again.
	/// </summary>
	public static RemoteConfig RC
	{
		get { return ElephantCore.Instance.rc; }
	}
	
	public static float INTERSTITIAL_WAIT_TIME
	{
		get { return RC.GetFloat("INTERSTITIAL_WAIT_TIME", 0f); }
	}
	
	public static float INTERSTITIAL_ACTIVATION_LEVEL
	{
		get { return RC.GetFloat("INTERSTITIAL_ACTIVATION_LEVEL", 3f); }
	}	
	
	public static bool NO_MONEY_SCALE
	{
		get { return RC.GetBoolean("NO_MONEY_SCALE", false); }
	}
	
	public static string CHARACTER_SPEED_BY_LEVEL
	{
		// The default is seven comma-separated decimals without spaces, which callers split and
		// parse.
		get { return RC.GetString("CHARACTER_SPEED_BY_LEVEL", "0.8,0.6,1.0,0.6,1.3,0.6,1.5"); }
	}
	
	public static string LEVEL_ORDER
	{
		// The default lists the integers 0 through 8 in ascending order.
		get { return RC.GetString("LEVEL_ORDER", "0,1,2,3,4,5,6,7,8"); }
	}
	
	public static int REPEAT_LEVEL
	{
		get { return RC.GetInt("REPEAT_LEVEL", 6); }
	}
	
	public static float MONEY_MOVEMENT_DURATION_MULTIPLIER
	{
		get { return RC.GetFloat("MONEY_MOVEMENT_DURATION_MULTIPLIER", 1f); }
	}

	public static int INCREMENTAL_START_PRICE
	{
		get { return RC.GetInt("INCREMENTAL_START_PRICE", 150); }
	}
	
	public static int INCREMENTAL_INCREMENT_PRICE
	{
		get { return RC.GetInt("INCREMENTAL_INCREMENT_PRICE", 50); }
	}	
	
	public static bool ADS_ON
	{
		get { return RC.GetBoolean("ADS_ON", true); }
	}
	
	public static int RATE_US_LEVEL
	{
		get { return RC.GetInt("RATE_US_LEVEL", 2); }
	}
	
	public static float CONTINUE_BUTTON_APPEAR_DELAY
	{
		get { return RC.GetFloat("CONTINUE_BUTTON_APPEAR_DELAY", 3f); }
	}
	
	public static int GOLDEN_MONEY_VALUE
	{
		get { return RC.GetInt("GOLDEN_MONEY_VALUE", 5); }
	}
	
	public static bool CHANCE_CHARACTERS
	{
		get { return RC.GetBoolean("CHANCE_CHARACTERS", true); }
	}
	
	public static string MONEY_TRANSFER_AMOUNT
	{
		// Unlike the other lists, this default puts a space after each comma, so splitting on
		// commas yields entries with a leading space.
		get { return RC.GetString("MONEY_TRANSFER_AMOUNT", "3000, 5000, 10000, 30000, 50000"); }
	}

	public static string MONEY_TRANSFER_LIMIT
	{
		// A single number stored as a string, so callers must parse it before comparing amounts.
		get { return RC.GetString("MONEY_TRANSFER_LIMIT", "20000"); }
	}
	
	public static int DEFAULT_MONEY_PILE_VALUE
	{
		get { return RC.GetInt("DEFAULT_MONEY_PILE_VALUE", 50); }
	}
	
	public static string LEVEL_END_ITEM_PRICE
	{
		// The default holds three comma-separated entries, each made of two integers joined by a
		// vertical bar.
		get { return RC.GetString("LEVEL_END_ITEM_PRICE", "10|5,150|60,50|10"); }
	}

	public static bool UPGRADE_POPUP_ON
	{
		get { return RC.GetBoolean("UPGRADE_POPUP_ON", true); }
	}
	
	public static bool UPGRADES_ON
	{
		get { return RC.GetBoolean("UPGRADES_ON", true); }
	}
	
	public static bool SHOP_ON
	{
		get { return RC.GetBoolean("SHOP_ON", true); }
	}

	public static bool SPECIAL_OFFER_ON
	{
		get { return RC.GetBoolean("SPECIAL_OFFER_ON", true); }
	}
	
	public static bool LEVEL_END_TUTORIAL_ON
	{
		get { return RC.GetBoolean("LEVEL_END_TUTORIAL_ON", true); }
	}
	
	public static bool START_TUTORIAL_OLD
	{
		get { return RC.GetBoolean("START_TUTORIAL_OLD", true); }
	}
	
	public static bool MONEY_INCREMENT_METHOD_OLD
	{
		get { return RC.GetBoolean("MONEY_INCREMENT_METHOD_OLD", true); }
	}	
	
	public static bool INCREMENTAL_METHOD_OLD
	{
		get { return RC.GetBoolean("INCREMENTAL_METHOD_OLD", true); }
	}
	
	public static bool VIBRATION_ON
	{
		get { return RC.GetBoolean("VIBRATION_ON", true); }
	}
	
	public static bool HOUSE_OFFER_ON
	{
		get { return RC.GetBoolean("HOUSE_OFFER_ON", true); }
	}
	
	public static bool CONTINUE_SHOPPING_ON
	{
		get { return RC.GetBoolean("CONTINUE_SHOPPING_ON", true); }
	}
	
	public static bool PROGRESSION_MAP_ON
	{
		get { return RC.GetBoolean("PROGRESSION_MAP_ON", true); }
	}
	
	public static float LOADING_BAR_TIME_LIMIT
	{
		get { return RC.GetFloat("LOADING_BAR_TIME_LIMIT", 3.0f); }
	}
	
	/// <summary>
	/// This is a separate key from VIBRATION_ON, with the opposite default. Nothing here links the
	/// two, so callers decide how they combine.
	/// </summary>
	public static bool VIBRATION_DISABLED
	{
		get { return RC.GetBoolean("VIBRATION_DISABLED", false); }
	}

	public static bool ANDROID_VIBRATION_DISABLED
	{
		get { return RC.GetBoolean("ANDROID_VIBRATION_DISABLED", false); }
	}

	public static bool NAMING_ON
	{
		get { return RC.GetBoolean("NAMING_ON", true); }
	}

	public static string HOUSE_SELL_PRICES
	{
		// A long, flat, comma-separated list of integers. Any pairing or grouping of the values is
		// applied by callers.
		get { return RC.GetString("HOUSE_SELL_PRICES", "100,150,25,150,250,150,350,150,450,150,550,150,650,150,300,200,400,200,500,200,600,200,700,200,800,200,500,250,600,250,700,250,800,250,900,250,1000,250,1100,250,1200,250,1300,250,600,300,700,300,800,300,900,300,1000,300,1100,300,1200,300,1300,300,1400,300,1500,300,900,350,1000,350,1100,350,1200,350,1300,350,1400,350,1500,350,1600,350,1700,350"); }
	}
	
	public static string HOUSE_SELL_PRICES_RW
	{
		// Uses the same flat integer-list format as HOUSE_SELL_PRICES, under its own key and with
		// different defaults.
		get { return RC.GetString("HOUSE_SELL_PRICES_RW", "100,100,20,100,150,50,350,50,60,100,450,50,100,50,90,20,400,20,150,90,200,100,300,30,200,50,300,100,500,100,250,20,900,20,300,20,400,50,500,10,400,20,500,80,600,20,300,20,300,50,700,10,800,20,500,30,2050,20,900,50,1000,30,1000,10"); }
	}
}
