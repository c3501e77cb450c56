// Stand-in for the App42 leaderboard service, a game's server not rebuilt here: the scores live in memory and each callback is called at once.
namespace com.shephertz.app42.paas.sdk.csharp
{
	using System;
	using com.shephertz.app42.paas.sdk.csharp.game;

	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	public class ServiceAPI
	{
	}

	public static class App42API
	{
		public static void Initialize(string apiKey, string secretKey)
		{
		}

		public static ScoreBoardService BuildScoreBoardService() { return new ScoreBoardService(); }
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>One saved score of a game.</summary>
	public class Score
	{
		public string userName;
		public double value;
	}

	public class ScoreBoardService
	{
		static readonly Dictionary<string, List<Score>> games = new Dictionary<string, List<Score>>();

		/// <summary>Answers with the saved Score.</summary>
		public void SaveUserScore(string gameName, string userName, double gameScore, App42CallBack callBack)
		{
			if (!games.ContainsKey(gameName))
			{
				games[gameName] = new List<Score>();
			}
			Score score = new Score { userName = userName, value = gameScore };
			games[gameName].Add(score);
			callBack.OnSuccess(score);
		}

		/// <summary>Answers with the game's scores as a List of Score, highest first.</summary>
		public void GetTopRankings(string gameName, App42CallBack callBack)
		{
			List<Score> scores;
			games.TryGetValue(gameName, out scores);
			callBack.OnSuccess((scores ?? new List<Score>()).OrderByDescending(s => s.value).ToList());
		}
	}
}
