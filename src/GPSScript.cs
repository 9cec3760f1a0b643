/*
 * Connects to Google Play Games, shows the player's name, submits the stored TotalWins count to
 * one leaderboard and unlocks achievements requested through PlayerPrefs. Start either connects or
 * posts the score at once, and the connection event handles the connect outcome. Other code
 * requests an achievement by setting flags that a once-per-second poll picks up.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPSScript : MonoBehaviour
{
	public string[] achievementID;
	public string leaderboardID;

	public Text userNameText;

	void Start()
	{
		if (userNameText)
			userNameText.text = string.Empty;

		if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
		{
			SA_Singleton<GooglePlayConnection>.Instance.Connect();

			if(userNameText)
				userNameText.text = "NOT CONNECTED";
		}
		
		else
		{
			PostLeaderboards();

			if(userNameText)
				userNameText.text = SA_Singleton<GooglePlayManager>.Instance.player.name;
		}

		InvokeRepeating ("CheckAchievements", 1f, 1f);
	}

	void CheckAchievements ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so nothing happens until other code sets
		// Achievement to 1; AchievementNo must be a valid index into achievementID, or the lookup
		// throws.
		if (PlayerPrefs.GetInt ("Achievement") == 1) {
			UnlockAchievement (achievementID [PlayerPrefs.GetInt ("AchievementNo")]);
			// Reset so each request is handled once; UnlockAchievement sends nothing while
			// disconnected.
			PlayerPrefs.SetInt ("Achievement", 0);

		}
	}

	void PostLeaderboards ()
	{
		postLBScore(leaderboardID, PlayerPrefs.GetInt("TotalWins"));
	}

	void OnEnable()
	{
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
	}
	
	void OnDisable()
	{
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
	}

	public void ShowAchievementUI()
	{		
		// When not connected, this only starts a connection and does not open the UI afterwards,
		// so the user must call again.
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
			SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
			
		else
			SA_Singleton<GooglePlayConnection>.Instance.Connect();
	}

	public void ShowLeaderboardUI()
	{		
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
		
		else
			SA_Singleton<GooglePlayConnection>.Instance.Connect();
	}

	void UnlockAchievement (string id)
	{
		
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(id);
	}

	void postLBScore (string id, long score)
	{
		
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
			SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(id, score);
	}

	void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
		if(result.IsSuccess)
		{
			if(userNameText)
				userNameText.text = SA_Singleton<GooglePlayManager>.Instance.player.name;

			PostLeaderboards();
		}
		
		else
		{
			if(userNameText)
				userNameText.text = "NOT CONNECTED";
		}
	}
}
