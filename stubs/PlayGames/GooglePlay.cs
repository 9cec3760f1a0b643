// Stand-in for the Google Play Games sign-in, achievements and leaderboards. Connect succeeds a
// frame later; unlocked achievements and posted scores are kept and printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePlayConnectionResult
{
    public bool IsSuccess { get; }
    public GooglePlayConnectionResult(bool isSuccess) => IsSuccess = isSuccess;
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };
    GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

    public static GPConnectionState State => instance.state;

    public void Connect()
    {
        if (state != GPConnectionState.STATE_DISCONNECTED)
            return;
        state = GPConnectionState.STATE_CONNECTING;
        StartCoroutine(Answer());
    }

    /// <summary>
    /// Sign-in always succeeds here, with the fixed name Player, while a real Play Games sign-in
    /// can fail or be cancelled.
    /// </summary>
    IEnumerator Answer()
    {
        yield return null;
        state = GPConnectionState.STATE_CONNECTED;
        Console.WriteLine("Play Games: signed in as " + GooglePlayManager.instance.player.name);
        ActionConnectionResultReceived(new GooglePlayConnectionResult(true));
    }
}

public class GooglePlayerTemplate
{
    public string name = "Player";
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    readonly List<string> achievements = new List<string>();
    readonly Dictionary<string, long> scores = new Dictionary<string, long>();

    public GooglePlayerTemplate player { get; } = new GooglePlayerTemplate();

    public void UnlockAchievementById(string achievementId)
    {
        achievements.Add(achievementId);
        Console.WriteLine("Play Games: achievement " + achievementId + " unlocked");
    }

    public void SubmitScoreById(string leaderboardId, long score)
    {
        scores[leaderboardId] = score;
        Console.WriteLine($"Play Games: score {score} posted to {leaderboardId}");
    }

    public void ShowAchievementsUI() => Console.WriteLine("Play Games: achievements " + string.Join(", ", achievements));

    public void ShowLeaderBoardsUI() => Console.WriteLine("Play Games: leaderboards " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
}
