/*
 * Forwards each game-play call straight to a native function linked into the app, passing scores
 * as 64-bit integers. Unlike the dummy, this class sends nothing back itself, so any opponent
 * score or game-end notice has to come from outside it.
 */
using FenmeFen.API;
using System;
using System.Runtime.InteropServices;

namespace FenmeFen.API.iOS
{
	public class GamePlayManagerIOS : GamePlayManagerBase
	{
		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityDidStartPlaying();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityFinishPlayingWithFinalScore(Int64 score);

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnitySendScore(Int64 score);

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityLeaveGame();

		public override void didStartPlaying()
		{
			EAZUnityDidStartPlaying();
		}

		public override void finishPlayingWithFinalScore(long finalScore)
		{
			EAZUnityFinishPlayingWithFinalScore(finalScore);
		}

		public override void sendScore(long score)
		{
			EAZUnitySendScore(score);
		}

		public override void leaveGame()
		{
			EAZUnityLeaveGame();
		}
	}
}
