/*
 * Holds per-platform configuration: leaderboard ids, ad unit ids, store links and a coin amount,
 * as serialized fields on a ScriptableObject. Static getters check a PlayerPrefs key named after
 * the field and fall back to the lazily loaded shared instance. Instance setters write that same
 * key and the field on the shared instance, not on the object they are called on. So a getter
 * reflects a setter's value as soon as the setter returns, whether or not PlayerPrefs has been
 * flushed to disk yet.
 */
using System;
using UnityEngine;

namespace setup
{
	
	/// <summary>
	/// The config asset is loaded from Resources by name. Every getter prefers a PlayerPrefs value
	/// over the asset field.
	/// </summary>
	public class Setup : ScriptableObject
	{


		/// <summary>
		/// Resources.Load takes this name relative to a Resources folder and without a file
		/// extension, so an asset saved as Setup.asset under Resources is found.
		/// </summary>
		private const string cbSettingsAssetName = "Setup";
		private const string cbSettingsPath = "Resources";
		private const string cbSettingsAssetExtension = ".asset";
		public GameObject Loadsetup;
		Store storein;
		public string Test1;

		//iOS Config Data
		private const string IOSLeaderboard1Default = "com.example.oneway";
		/// <summary>
		/// These constants only seed the field initializers below. A loaded asset keeps its own
		/// serialized values, and only the CreateInstance fallback starts with these.
		/// </summary>
		private const string IOSLeaderboard2Default = "com.example.twoway";
		private const string IOSLeaderboard3Default = "com.example.timed";
		//Android Config Data
		private const string AndroidLeaderboard1Default = "com.example.oneway";
		private const string AndroidLeaderboard2Default = "com.example.twoway";
		private const string AndroidLeaderboard3Default = "com.example.timed";
		//Common Data
		private const string GoogleAdsIOSDefault = "YOUR_IOS_AD_UNIT_ID";
		private const string GoogleAdsAndroidDefault = "YOUR_ANDROID_AD_UNIT_ID";
		private const string IOSURLDefault = "https://itunes.apple.com/app/idYOUR_ID";
		private const string AndroidURLDefault = "market://details?id=YOUR_ID";
		/// <summary>
		/// With no "dollar" key and no asset, getCoinAmount returns this 5000.
		/// </summary>
		private const float CoinAmountDefault = 5000.0f;

		
		private const string exampleCredentialsWarning = "";
		
		private static Setup instance;
		/// <summary>
		/// Loads the asset on first use. If none exists, an in-memory instance with field defaults
		/// is used, and nothing here saves it.
		/// </summary>
		private static Setup Instance
		{
			get
			{
				// The static field caches whichever object the first call produced, including the
				// created fallback, so Resources.Load runs at most once while the field stays set.
				if (Setup.instance == null)
				{
					Setup.instance = (Resources.Load(Setup.cbSettingsAssetName) as Setup);
					if (Setup.instance == null)
					{
						Setup.instance = ScriptableObject.CreateInstance<Setup>();
					}
				}
				return Setup.instance;
			}
		}
		[SerializeField]
		public bool isLoggingEnabled;
		
		/// <summary>
		/// The initializer applies when the object is created. Unity then overwrites it with the
		/// asset's serialized value on load.
		/// </summary>
		[SerializeField]
		public string IOSLeaderboard1 = IOSLeaderboard1Default;
		
		[SerializeField]
		public string IOSLeaderboard2 = IOSLeaderboard2Default;
		
		[SerializeField]
		public string IOSLeaderboard3 = IOSLeaderboard3Default;
		
		
		[SerializeField]
		public string AndroidLeaderboard1 = AndroidLeaderboard1Default;
		
		[SerializeField]
		public string AndroidLeaderboard2 = AndroidLeaderboard2Default;
		
		[SerializeField]
		public string AndroidLeaderboard3 = AndroidLeaderboard3Default;
		
		
		[SerializeField]
		public string GoogleAdsIOS = GoogleAdsIOSDefault;
		
		[SerializeField]
		public string GoogleAdsAndroid = GoogleAdsAndroidDefault;
		
		[SerializeField]
		public string IOSURL = IOSURLDefault;
		
		[SerializeField]
		public string AndroidURL = AndroidURLDefault;
		
		[SerializeField]
		public float CoinAmount = CoinAmountDefault;
		
		[SerializeField]
		public int selectedAndroidPlatformIndex;		
		
		/// <summary>
		/// Starts as two empty entries so the array is never null on a fresh instance.
		/// </summary>
		[SerializeField]
		public string[] androidPlatformLabels = new string[]
		{
			string.Empty,
			string.Empty
		};
		
		public string[] AndroidPlatformLabels
		{
			get
			{
				return this.androidPlatformLabels;
			}
			set
			{
				// Array Equals compares references, so a new array with the same contents still
				// replaces the old one.
				if (!this.androidPlatformLabels.Equals(value))
				{
					// Only a different array reference reaches this assignment and the DirtyEditor
					// call.
					this.androidPlatformLabels = value;
					Setup.DirtyEditor();
				}
			}
		}
		
		public void SetAndroidPlatformIndex(int index)
		{
			// Any int is accepted, and the field and DirtyEditor are touched only when the value
			// actually changes.
			if (this.selectedAndroidPlatformIndex != index)
			{
				this.selectedAndroidPlatformIndex = index;
				Setup.DirtyEditor();
			}
		}
		
		void Start()
		{
			
		}

		/// <summary>
		/// Setters write PlayerPrefs and the shared instance, not necessarily this object.
		/// </summary>
		public void SetIOSLeaderboard1 (string id)
		{
			PlayerPrefs.SetString("IOSLeaderboard1",id);
			// Only this setter flushes PlayerPrefs immediately. The others are written when Unity
			// next saves them, such as on quit.
			PlayerPrefs.Save();
			// The getter returns the PlayerPrefs value from now on, so this field matters only if
			// the key is later deleted.
			Setup.Instance.IOSLeaderboard1 = id;
			Setup.DirtyEditor();
		}

		/// <summary>
		/// Once the key exists, the asset value is never returned, even if the asset is edited
		/// later.
		/// </summary>
		public static string getIOSLeaderboard1()
		{
			// Checking HasKey rather than comparing against a default lets a stored value that
			// happens to equal the asset's value still take precedence.
			if (PlayerPrefs.HasKey ("IOSLeaderboard1")) {
				return PlayerPrefs.GetString("IOSLeaderboard1");
			} 
			return Instance.IOSLeaderboard1;
		}

		public void SetIOSLeaderboard2(string id)
		{
			// The field is assigned before the key here, unlike the other setters. Since neither
			// step depends on the other, the order has no effect on what the getter returns.
			Setup.Instance.IOSLeaderboard2 = id;
			
			PlayerPrefs.SetString("IOSLeaderboard2",id);
			Setup.DirtyEditor();
		}
		public static string getIOSLeaderboard2()
		{
			if (PlayerPrefs.HasKey ("IOSLeaderboard2")) {
				return PlayerPrefs.GetString("IOSLeaderboard2");
			} 
			return Instance.IOSLeaderboard2;

		}

		public void SetIOSLeaderboard3(string id)
		{
			// Without a Save call, the key is visible to getIOSLeaderboard3 in this run right away
			// but may be lost if the app stops before PlayerPrefs is written to disk.
			PlayerPrefs.SetString("IOSLeaderboard3",id);
			Setup.Instance.IOSLeaderboard3 = id;

			Setup.DirtyEditor();
		}
		public static string getIOSLeaderboard3()
		{
			if (PlayerPrefs.HasKey ("IOSLeaderboard3")) {
				return PlayerPrefs.GetString("IOSLeaderboard3");
			} 
			return Instance.IOSLeaderboard3;

		}
		
		public void SetAndroidLeaderboard1(string id)
		{
			PlayerPrefs.SetString("AndroidLeaderboard1",id);

			Setup.Instance.AndroidLeaderboard1 = id;
			Setup.DirtyEditor();
		}
		public static string getAndroidLeaderboard1()
		{
			if (PlayerPrefs.HasKey ("AndroidLeaderboard1")) {
				return PlayerPrefs.GetString("AndroidLeaderboard1");
			} 
			return Instance.AndroidLeaderboard1;

		}
		
		public void SetAndroidLeaderboard2(string id)
		{
			PlayerPrefs.SetString("AndroidLeaderboard2",id);

			Setup.Instance.AndroidLeaderboard2 = id;
			Setup.DirtyEditor();
		}
		public static string getAndroidLeaderboard2()
		{
			if (PlayerPrefs.HasKey ("AndroidLeaderboard2")) {
				return PlayerPrefs.GetString("AndroidLeaderboard2");
			} 
			return Instance.AndroidLeaderboard2;

		}
		
		public void SetAndroidLeaderboard3(string id)
		{
			PlayerPrefs.SetString("AndroidLeaderboard3",id);

			Setup.Instance.AndroidLeaderboard3 = id;
			Setup.DirtyEditor();
		}
		public static string getAndroidLeaderboard3()
		{
			if (PlayerPrefs.HasKey ("AndroidLeaderboard3")) {
				return PlayerPrefs.GetString("AndroidLeaderboard3");
			} 
			return Instance.AndroidLeaderboard3;

		}
		
		public void SetGoogleAdsIOS(string id)
		{
			// Both platform ad ids use separate keys, so setting one never changes what the other
			// getter returns.
			PlayerPrefs.SetString("GoogleAdsIOS",id);

			Setup.Instance.GoogleAdsIOS = id;
			Setup.DirtyEditor();
		}
		public static string getGoogleAdsIOS()
		{
			if (PlayerPrefs.HasKey ("GoogleAdsIOS")) {
				return PlayerPrefs.GetString("GoogleAdsIOS");
			} 
			return Instance.GoogleAdsIOS;

		}
		
		
		public void SetGoogleAdsAndroid(string id)
		{
			PlayerPrefs.SetString("GoogleAdsAndroid",id);

			Setup.Instance.GoogleAdsAndroid = id;
			Setup.DirtyEditor();
		}
		public static string getGoogleAdsAndroid()
		{
			if (PlayerPrefs.HasKey ("GoogleAdsAndroid")) {
				return PlayerPrefs.GetString("GoogleAdsAndroid");
			} 
			return Instance.GoogleAdsAndroid;

		}
		public void SetIOSURL(string id)
		{
			PlayerPrefs.SetString("IOSURL",id);

			Setup.Instance.IOSURL = id;
			Setup.DirtyEditor();
		}
		public static string getIOSURL()
		{
			if (PlayerPrefs.HasKey ("IOSURL")) {
				return PlayerPrefs.GetString("IOSURL");
			} 
			return Instance.IOSURL;

		}
		
		public void SetAndroidURL(string id)
		{
			PlayerPrefs.SetString("AndroidURL",id);

			Setup.Instance.AndroidURL = id;
			Setup.DirtyEditor();
		}
		public static string getAndroidURL()
		{
			if (PlayerPrefs.HasKey ("AndroidURL")) {
				return PlayerPrefs.GetString("AndroidURL");
			} 
			return Instance.AndroidURL;

		}
		
		public void SetCoinAmount(float id)
		{
			// Stored under the key "dollar", which getCoinAmount also reads.
			PlayerPrefs.SetFloat("dollar",id);
			// Example: after SetCoinAmount(250), getCoinAmount returns 250 from the "dollar" key,
			// even if the asset still holds 5000.
			Setup.Instance.CoinAmount = id;
			Setup.DirtyEditor();
		}
		public static float getCoinAmount()
		{
			// The key name differs from the field name, unlike every other getter here, so
			// clearing a "CoinAmount" key would not reset this value.
			if (PlayerPrefs.HasKey ("dollar")) {
				return PlayerPrefs.GetFloat("dollar");
			} 
			return Instance.CoinAmount;
			
		}
		static void DirtyEditor()
		{
		}
		
		/// <summary>
		/// Being static, the flag is shared by all Setup objects and resets only when the domain
		/// reloads.
		/// </summary>
		static bool credentialsWarning = false;
		/// <summary>
		/// The static flag limits the warning to once per run.
		/// </summary>
		static void CredentialsWarning()
		{
			if(!credentialsWarning)
			{
				// The flag is set before logging, so the warning is issued at most once per run.
				credentialsWarning = true;
				Debug.LogWarning(Setup.exampleCredentialsWarning);
			}
		}
		
	}
}
