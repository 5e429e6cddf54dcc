using Xunit;

public class MenuTests
{
	[Fact]
	public void OpeningTheMenuShowsStartingCashLocksAndTriesSignIn()
	{
		var s = new Session();
		foreach (string label in new[] { "cashAmount", "cashAmtLevel", "cashAmtShop", "cashAmtMode", "cashAmtDifficulty" })
			Assert.Equal("5000", Session.Text(label));
		Assert.Equal(1f, Session.Alpha("level2Locked"));
		Assert.Equal(1f, Session.Alpha("DifficultyInsaneLocked"));
		Assert.Equal("com.example.oneway", UnityEngine.PlayerPrefs.GetString("AndroidLeaderboard1"));
		Assert.Contains("Login failed for some reason", s.log.ToString());
	}
}
