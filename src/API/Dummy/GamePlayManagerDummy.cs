/*
 * Simulates a match without a native plugin. It logs each call and answers through Unity
 * SendMessage on the shared PelleVio object.
 */
using FenmeFen.API;
using UnityEngine;

namespace FenmeFen.API.Dummy
{
	public class GamePlayManagerDummy : GamePlayManagerBase
	{
		/// <summary>
		/// A fake opponent score, reset when play starts and raised by two on every sendScore.
		/// </summary>
		long opp_score;
		
		public override void didStartPlaying()
		{
			opp_score = 0;
			PelleVio.Log("GamePlayManager::didStartPlaying", LogLevel.Verbose);
		}

		public override void finishPlayingWithFinalScore(long finalScore)
		{
			PelleVio.Log("GamePlayManager::finishPlayingWithFinalScore(score = " + finalScore.ToString() + ")", LogLevel.Verbose);
			DidEndGame();
		}

		public override void sendScore(long score)
		{
			PelleVio.Log("GamePlayManager::sendScore(score = " + score.ToString() + ")", LogLevel.Verbose);
			// For example, after didStartPlaying, three sendScore calls report 2, 4 and 6,
			// whatever score is passed.
			PelleVio.shared.gameObject.SendMessage("DidReceiveOpponentsScore", (opp_score += 2).ToString());
		}

		public override void leaveGame()
		{
			PelleVio.Log("GamePlayManager::leaveGame", LogLevel.Verbose);
			DidEndGame();
		}

		void DidEndGame()
		{
			PelleVio.shared.gameObject.SendMessage("DidEndGame");
		}
	}
}
