/*
 * Checks the setup.Setup asset against PlayerPrefs: the setters run through reflection on a fresh
 * instance, and the static getters are then read after the saved value is changed.
 */
using UnityEngine;
using Xunit;

public class SetupTests
{
	// Set<name> writes the PlayerPrefs key; get<name> then returns what PlayerPrefs holds, not the asset's value.
	[Theory]
	[InlineData("IOSLeaderboard1")]
	[InlineData("IOSLeaderboard2")]
	[InlineData("IOSLeaderboard3")]
	[InlineData("AndroidLeaderboard1")]
	[InlineData("AndroidLeaderboard2")]
	[InlineData("AndroidLeaderboard3")]
	[InlineData("GoogleAdsIOS")]
	[InlineData("GoogleAdsAndroid")]
	[InlineData("IOSURL")]
	[InlineData("AndroidURL")]
	public void SettersWritePlayerPrefsAndGettersPreferThem(string name)
	{
		// A new session gives an empty save folder, so no key is left over from an earlier test.
		new Session();
		typeof(setup.Setup).GetMethod("Set" + name).Invoke(ScriptableObject.CreateInstance<setup.Setup>(), new object[] { "set" });
		Assert.Equal("set", PlayerPrefs.GetString(name));
		PlayerPrefs.SetString(name, "saved");
		Assert.Equal("saved", typeof(setup.Setup).GetMethod("get" + name).Invoke(null, null));
	}

	[Fact]
	public void CoinAmountIsTheAssetsUntilDollarIsSavedThenDollar()
	{
		new Session();
		// With no "dollar" saved, the getter returns the asset's 5000; once "dollar" is saved, it
		// returns the saved value instead.
		Assert.Equal(5000f, setup.Setup.getCoinAmount());
		ScriptableObject.CreateInstance<setup.Setup>().SetCoinAmount(123f);
		Assert.Equal(123f, PlayerPrefs.GetFloat("dollar"));
		PlayerPrefs.SetFloat("dollar", 456f);
		Assert.Equal(456f, setup.Setup.getCoinAmount());
	}
}
