using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using FenmeFen;
using UnityEngine;
using Xunit;

// The bridge is one per process, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenmeFen.Tests
{
	/// <summary>
	/// Plays the engine's start once for the process, before the first test, as Unity does before
	/// the first scene, and the native side, which sends messages by name to the bridge's GameObject.
	/// </summary>
	public abstract class HostTest
	{
		protected static readonly string startOutput;

		static HostTest()
		{
			startOutput = Output(() =>
			{
				foreach (MethodInfo method in typeof(PelleVio).Assembly.GetTypes()
					.SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					.Where(method => method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
				{
					method.Invoke(null, null);
				}
			});
		}

		protected static string Send(string method, string argument = null)
		{
			return Output(() => PelleVio.shared.gameObject.SendMessage(method, argument));
		}

		/// <summary>What the action writes on the console, the engine's log included.</summary>
		protected static string Output(Action action)
		{
			TextWriter console = Console.Out;
			var output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}
	}

	/// <summary>A game that records every callback of the host.</summary>
	class Game : EAZGamePreparationDelegate, EAZGamePlayDelegate
	{
		public readonly List<string> gameIds = new List<string>();
		public readonly List<EAZGameStartInfo> startInfos = new List<EAZGameStartInfo>();
		public readonly List<long> opponentScores = new List<long>();
		public int waits, ends;

		public void startLoadingGameResourcesFor(string gameId) => gameIds.Add(gameId);
		public void provideGameControllerWithStartGameInfo(EAZGameStartInfo startGameInfo) => startInfos.Add(startGameInfo);
		public void didReceiveOpponentsScore(long score) => opponentScores.Add(score);
		public void waitingForOpponent() => waits++;
		public void didEndGame() => ends++;
	}
}
