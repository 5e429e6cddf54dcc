// Stand-in for Unity Ads' Advertisement: initialized with a game id, it then has an ad ready and
// Show() plays it. Playing an ad here only logs it; nothing is paid or rewarded.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>How many ads have been shown, for tests.</summary>
		internal static int shownCount;

		public static bool isInitialized { get; private set; }
		public static string gameId { get; private set; }

		public static void Initialize(string gameId)
		{
			if (isInitialized) return;
			Advertisement.gameId = gameId;
			isInitialized = true;
			Debug.Log("Unity Ads initialized for game " + gameId);
		}

		/// <summary>Whether an ad can be shown now: only once the SDK has been initialized.</summary>
		public static bool IsReady()
		{
			return isInitialized;
		}

		public static void Show()
		{
			if (!IsReady())
			{
				Debug.Log("Unity ad not shown: Unity Ads is not initialized");
				return;
			}
			shownCount++;
			Debug.Log("Unity ad shown (game " + gameId + ")");
		}
	}
}
