// Plays the engine's start and the host: Unity's call of the [RuntimeInitializeOnLoadMethod]
// methods before the first scene, a minimal game on the bridge's managers, and the native side,
// which sends each line read, "Method" or "Method argument", to the bridge's GameObject.
using System;
using System.Linq;
using System.Reflection;
using FenmeFen;
using UnityEngine;

class Game : EAZGamePreparationDelegate, EAZGamePlayDelegate
{
	public void startLoadingGameResourcesFor(string gameId)
	{
		Console.WriteLine($"game: load resources for {gameId}");
		PelleVio.shared.gamePreparationManager.gameDidLoad();
	}

	public void provideGameControllerWithStartGameInfo(EAZGameStartInfo startGameInfo)
	{
		Console.WriteLine($"game: start info {startGameInfo}");
		if (startGameInfo != null)
		{
			Console.WriteLine($"game: {startGameInfo.levels.Split('-').Length} levels");
			PelleVio.shared.gamePlayManager.didStartPlaying();
			PelleVio.shared.gamePlayManager.sendScore(1);
		}
	}

	public void didReceiveOpponentsScore(long score) => Console.WriteLine($"game: opponent's score {score}");

	public void waitingForOpponent() => Console.WriteLine("game: waiting for the opponent");

	public void didEndGame() => Console.WriteLine("game: game ended");
}

static class Program
{
	static void Main()
	{
		// The settings asset a game ships in its Resources.
		ScriptableObject.CreateInstance<PelleVioSettingsBase>();
		// The settings object above must exist before these run, because Resources returns the
		// objects that are alive. Every static method in the bridge's assembly, public or not,
		// that carries RuntimeInitializeOnLoadMethod is invoked with no arguments, as Unity does
		// before the first scene.
		foreach (MethodInfo method in typeof(PelleVio).Assembly.GetTypes()
			.SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(method => method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
		{
			method.Invoke(null, null);
		}

		// A printer is attached to each public static event of PelleVio. A non-generic handler
		// type yields no type arguments and gets a plain Action, while a generic one, such as
		// Action<EAZFundParameters>, gets Printer built for its type arguments.
		foreach (EventInfo info in typeof(PelleVio).GetEvents(BindingFlags.Static | BindingFlags.Public))
		{
			Type[] parameters = info.EventHandlerType.GetGenericArguments();
			info.AddEventHandler(null, parameters.Length == 0
				? (Action)(() => Console.WriteLine($"event: {info.Name}"))
				: typeof(Program).GetMethod(nameof(Printer), BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(parameters).Invoke(null, new object[] { info.Name }) as Delegate);
		}

		// Ad requests are answered with success at once, so the host never waits on an ad.
		IEAZAdsManager ads = PelleVio.shared.adsManager;
		ads.OnShowInterstitialAds += () => { Console.WriteLine("game: shows an interstitial ad"); ads.InterstitialAdsSuccess(); };
		ads.OnShowRewardedVideoAds += () => { Console.WriteLine("game: shows a rewarded video ad"); ads.RewardedVideoAdsSuccess(); };

		var game = new Game();
		// The play delegate is set first. Per the tests, setting the preparation delegate can call
		// startLoadingGameResourcesFor at once, and that chain reaches sendScore, whose answers go
		// to the play delegate.
		PelleVio.shared.gamePlayManager.setGamePlayDelegate(game);
		PelleVio.shared.gamePreparationManager.setPreparationDelegate(game);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splitting in at most two pieces keeps spaces inside the argument, e.g.
			// "DidReceiveOpponentsScore 7" gives the method and "7". An empty line gives one empty
			// name, which SendMessage logs as having no receiver.
			string[] message = line.Trim().Split(' ', 2);
			if (message.Length == 1)
			{
				PelleVio.shared.gameObject.SendMessage(message[0]);
			}
			else
			{
				PelleVio.shared.gameObject.SendMessage(message[0], message[1]);
			}
		}
	}

	/// <summary>
	/// This method is generic so that MakeGenericMethod can give each event a handler of its exact
	/// type. The payload is printed as JSON.
	/// </summary>
	static Action<T> Printer<T>(string name) => parameters => Console.WriteLine($"event: {name} {JsonUtility.ToJson(parameters)}");
}
