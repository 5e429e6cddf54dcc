using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Game state that lives across scenes, and the per-car tables kept in PlayerPrefs. Each table
/// entry has its own key, and a missing key gives the default.
/// </summary>
public class Shared {

	private static Shared instance;

	public static Shared Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new Shared();
			}
			return instance;
		}
	}

	private const int CarCount = 7;

	// 1 one-way, 2 two-way, 3 timed, 4 free
	public int mode = 1;
	public bool isChallengeMode;
	public string env = "01";
	// 1 tilt, 2 arrows
	public int Steeringmode = 1;
	public bool isHit;
	public bool isCarCam;
	public float currency;

	// One entry per car. Prices, "0" = owned.
	public string[] carLocked = new string[CarCount];
	public string[] carVelocity = new string[CarCount];
	public string[] carHandling = new string[CarCount];
	public string[] carBraking = new string[CarCount];
	// Paint prices of the car last loaded by loadCarColor, "0" = owned.
	public string[] carColor = new string[3];

	private static readonly string[] defaultCarLocked = {"0", "3000", "8000", "15000", "25000", "40000", "60000"};
	private static readonly string[] defaultCarVelocity = {"0.6", "0.65", "0.7", "0.75", "0.8", "0.85", "0.9"};
	private static readonly string[] defaultCarHandling = {"5", "5.5", "6", "6.5", "7", "7.5", "8"};
	private static readonly string[] defaultCarBraking = {"0.006", "0.0065", "0.007", "0.0075", "0.008", "0.0085", "0.009"};

	private Shared()
	{
		// Starts from the saved game, whichever scene touches it first.
		LoadScore();
		LoadData();
		LoadCarVelocity();
		LoadCarHandling();
		LoadCarBraking();
		loadCarColor("1");
	}

	public void SaveScore()
	{
		PlayerPrefs.SetFloat("dollar", currency);
	}

	public void LoadScore()
	{
		currency = setup.Setup.getCoinAmount();
	}

	public void StoreData()
	{
		StoreTable("carLocked", carLocked);
	}

	public void LoadData()
	{
		LoadTable("carLocked", carLocked, defaultCarLocked);
	}

	public void StoreCarVelocity()
	{
		StoreTable("carVelocity", carVelocity);
	}

	public void LoadCarVelocity()
	{
		LoadTable("carVelocity", carVelocity, defaultCarVelocity);
	}

	public void StoreCarHandling()
	{
		StoreTable("carHandling", carHandling);
	}

	public void LoadCarHandling()
	{
		LoadTable("carHandling", carHandling, defaultCarHandling);
	}

	public void StoreCarBraking()
	{
		StoreTable("carBraking", carBraking);
	}

	public void LoadCarBraking()
	{
		LoadTable("carBraking", carBraking, defaultCarBraking);
	}

	/// <summary>
	/// car is "1".."7".
	/// </summary>
	public void storeCarColor(string car)
	{
		StoreTable("carColor" + car + "_", carColor);
	}

	/// <summary>
	/// car is "1".."7". The first paint is free; car n's others cost 500*n and 1000*n.
	/// </summary>
	public void loadCarColor(string car)
	{
		int n = int.Parse(car);
		string[] defaults = {"0", (500 * n).ToString(), (1000 * n).ToString()};
		LoadTable("carColor" + car + "_", carColor, defaults);
	}

	public void storePowerUps(List<Dictionary<string,List<string>>> powerUps)
	{
		PlayerPrefs.SetString("PowerUps", JsonSerializer.Serialize(powerUps));
	}

	/// <summary>
	/// Fills powerUps with the saved upgrade prices (or the defaults) and returns it. Per car:
	/// "powerup1".."powerup3" (speed, handling, braking), three tier prices each; "0" = bought.
	/// </summary>
	public List<Dictionary<string,List<string>>> loadPowerUps(List<Dictionary<string,List<string>>> powerUps)
	{
		powerUps.Clear();
		if(PlayerPrefs.HasKey("PowerUps"))
		{
			powerUps.AddRange(JsonSerializer.Deserialize<List<Dictionary<string,List<string>>>>(PlayerPrefs.GetString("PowerUps")));
		}
		else
		{
			for(int i = 0; i < CarCount; i++)
			{
				Dictionary<string,List<string>> car = new Dictionary<string,List<string>>();
				car["powerup1"] = new List<string> {"1000", "2000", "3000"};
				car["powerup2"] = new List<string> {"1000", "2000", "3000"};
				car["powerup3"] = new List<string> {"1000", "2000", "3000"};
				powerUps.Add(car);
			}
		}
		return powerUps;
	}

	/// <summary>
	/// 1 once ad removal is bought (Purchaser writes 6676 to "Re112233"), else 0.
	/// </summary>
	public int isRemoveAdsDone()
	{
		return PlayerPrefs.GetInt("Re112233") == 6676 ? 1 : 0;
	}

	public bool isMultiplier()
	{
		return PlayerPrefs.GetInt("Multiplier", 0) == 1;
	}

	private void StoreTable(string key, string[] table)
	{
		for(int i = 0; i < table.Length; i++)
		{
			PlayerPrefs.SetString(key + i, table[i]);
		}
	}

	private void LoadTable(string key, string[] table, string[] defaults)
	{
		for(int i = 0; i < table.Length; i++)
		{
			table[i] = PlayerPrefs.GetString(key + i, defaults[i]);
		}
	}
}
