/*
 * Drives the bridge through HostTest's one start per process: tests send messages by name to the
 * bridge's GameObject, as the native side does, then check the static events raised, the callbacks
 * the recording Game keeps, and the console text that Output captures. Each handler a test adds is
 * removed before the test ends, because the events are static and outlive the test. The settings
 * tests destroy and recreate settings objects, and they restore the debug flag they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace FenmeFen.Tests
{
	public class StartTests : HostTest
	{
		[Fact]
		public void StartCreatesOneBridgeAndTellsTheHostItsNameAndEnvironment()
		{
			// The text checked here comes from HostTest's static constructor, which ran the start
			// methods once.
			Assert.Equal("EazInteropService", PelleVio.shared.gameObject.name);
			Assert.Contains("setEventObjectName(name = EazInteropService)", startOutput);
			Assert.Contains("setSDKEnvironment(environment = sandbox)", startOutput);

			PelleVio first = PelleVio.shared;
			// GameObject's constructor runs Awake at once, so this second PelleVio starts while
			// the first is shared.
			var second = new GameObject("Second", typeof(PelleVio));
			int raised = 0;
			Action count = () => raised++;
			PelleVio.EAZApplicationEnteredBackground += count;
			string output = Output(() => second.SendMessage("EnteredBackground"));
			PelleVio.EAZApplicationEnteredBackground -= count;

			Assert.Same(first, PelleVio.shared);
			// SendMessage logs "no receiver" only when no component has the method. That shows the
			// second PelleVio no longer sits on its GameObject.
			Assert.Contains("no receiver", output);
			Assert.Equal(0, raised);
		}
	}

	public class AnalyticsTests : HostTest
	{
		/// <summary>
		/// Record is generic so that, made with MakeGenericMethod, it gives a handler of each
		/// event's exact delegate type, e.g. Action&lt;EAZFundParameters&gt;.
		/// </summary>
		static Action<T> Record<T>(List<object> raised) => parameters => raised.Add(parameters);

		[Fact]
		public void EachMessageRaisesItsOwnEvent()
		{
			// Only generic handler types are counted, which leaves out parameterless Action events
			// such as the background and foreground ones. The count is fixed, so adding or
			// removing an analytics event fails this assertion.
			EventInfo[] events = typeof(PelleVio).GetEvents(BindingFlags.Static | BindingFlags.Public)
				.Where(info => info.EventHandlerType.IsGenericType).ToArray();
			Assert.Equal(53, events.Length);
			foreach (EventInfo info in events)
			{
				var raised = new List<object>();
				var handler = (Delegate)typeof(AnalyticsTests).GetMethod(nameof(Record), BindingFlags.Static | BindingFlags.NonPublic)
					.MakeGenericMethod(info.EventHandlerType.GetGenericArguments()).Invoke(null, new object[] { raised });
				info.AddEventHandler(null, handler);
				// The message name is "On" plus the event's name, e.g. OnEAZDepositEvent for
				// EAZDepositEvent. The userId carries the event's name, so a payload that reaches
				// the wrong event fails the check below.
				Send("On" + info.Name, "{\"userId\":\"" + info.Name + "\"}");
				info.RemoveEventHandler(null, handler);

				// Single fails unless the message raised its event exactly once.
				EAZBaseAnalyticsParameters parameters = Assert.IsAssignableFrom<EAZBaseAnalyticsParameters>(Assert.Single(raised));
				Assert.Equal(info.Name, parameters.userId);
			}
		}

		[Fact]
		public void FieldsAreParsedAndMalformedJsonRaisesNothing()
		{
			var raised = new List<EAZFundParameters>();
			Action<EAZFundParameters> record = raised.Add;
			PelleVio.EAZDepositEvent += record;
			Send("OnEAZDepositEvent", "{\"userId\":\"u1\",\"amount\":5,\"currency\":\"EUR\"}");
			// The JSON is cut short, so an error is expected in the log and no second raise.
			string output = Send("OnEAZDepositEvent", "{\"userId\":");
			PelleVio.EAZDepositEvent -= record;

			EAZFundParameters deposit = Assert.Single(raised);
			Assert.Equal(("u1", 5, "EUR"), (deposit.userId, deposit.amount, deposit.currency));
			Assert.Contains("[Error]", output);
		}
	}

	public class PreparationTests : HostTest
	{
		[Fact]
		public void TheEditorHostAsksForGameIdAndAnswersLoadingWithStartInfo()
		{
			var game = new Game();
			PelleVio.shared.gamePreparationManager.setPreparationDelegate(game);
			// Setting the delegate alone is expected to ask it to load resources, with the id
			// "gameID".
			Assert.Equal(new[] { "gameID" }, game.gameIds);

			PelleVio.shared.gamePreparationManager.gameDidLoad();
			EAZGameStartInfo info = Assert.Single(game.startInfos);
			Assert.Equal((30, true, "en", 45), (info.gameDuration, info.gameSoundOn, info.lang, info.gameTimeoutGap));
			// levels is a dash-separated string of numbers, e.g. "3-17-9" gives three levels.
			int[] levels = info.levels.Split('-').Select(int.Parse).ToArray();
			Assert.Equal(35, levels.Length);
			Assert.All(levels, level => Assert.InRange(level, 1, 34));
		}

		[Fact]
		public void MalformedStartInfoReachesTheDelegateAsNull()
		{
			var game = new Game();
			PelleVio.shared.gamePreparationManager.setPreparationDelegate(game);
			// The JSON is cut short, yet the delegate is still expected to be called once, with
			// null.
			string output = Send("ProvideGameControllerWithStartGameInfo", "{\"gameDuration\":");

			Assert.Null(Assert.Single(game.startInfos));
			Assert.Contains("[Error] PelleVio::PreparationDelegate::Unexpected JSON startGameInfo", output);
		}
	}

	public class PlayTests : HostTest
	{
		/// <summary>
		/// xUnit builds a new PlayTests for each test, so every test gets a fresh Game, which the
		/// constructor registers.
		/// </summary>
		readonly Game game = new Game();
		IEAZGamePlayManager play => PelleVio.shared.gamePlayManager;

		public PlayTests()
		{
			play.setGamePlayDelegate(game);
		}

		[Fact]
		public void TheEditorHostAnswersScoresAndEndsTheGame()
		{
			play.didStartPlaying();
			play.sendScore(10);
			play.sendScore(20);
			play.didStartPlaying();
			play.sendScore(30);
			// The second didStartPlaying is answered with 2 again, as the first was, so starting
			// play resets the opponent's answers.
			Assert.Equal(new long[] { 2, 4, 2 }, game.opponentScores);

			play.finishPlayingWithFinalScore(30);
			play.leaveGame();
			// finishPlayingWithFinalScore and leaveGame are each expected to end the game once.
			Assert.Equal(2, game.ends);
		}

		[Fact]
		public void HostMessagesReachTheDelegate()
		{
			Send("WaitingForOpponent");
			Send("DidEndGame");
			Send("DidReceiveOpponentsScore", "7");
			// "12.5" is no whole number. The error is logged and the delegate receives 0, as the
			// second expected score shows.
			string output = Send("DidReceiveOpponentsScore", "12.5");

			Assert.Equal((1, 1), (game.waits, game.ends));
			Assert.Equal(new long[] { 7, 0 }, game.opponentScores);
			Assert.Contains("[Error] PelleVio::GamePlayDelegate::DidReceiveOpponentsScore has triggered with wrong argument score [12.5]", output);
		}
	}

	public class AdsTests : HostTest
	{
		[Fact]
		public void HostRequestsRaiseTheirEvents()
		{
			IEAZAdsManager ads = PelleVio.shared.adsManager;
			var shown = new List<string>();
			Action interstitial = () => { shown.Add("interstitial"); ads.InterstitialAdsSuccess(); };
			// Rewarded ads are answered with a cancel instead of a success, and only the order of
			// the requests is checked.
			Action rewarded = () => { shown.Add("rewarded"); ads.RewardedVideoAdsCancel(); };
			ads.OnShowInterstitialAds += interstitial;
			ads.OnShowRewardedVideoAds += rewarded;
			Send("ShowInterstitialAds");
			Send("ShowRewardedVideoAds");
			ads.OnShowInterstitialAds -= interstitial;
			ads.OnShowRewardedVideoAds -= rewarded;

			Assert.Equal(new[] { "interstitial", "rewarded" }, shown);
			// With the handlers removed, a request that nobody answers must still log no error.
			Assert.DoesNotContain("[Error]", Send("ShowInterstitialAds") + Send("ShowRewardedVideoAds"));
		}
	}

	public class PushTests : HostTest
	{
		[Fact]
		public void TheEditorPushManagerLogsTokenLinkAndPushDataInOrder()
		{
			string output = Output(() =>
			{
				PelleVio.shared.setFCMToken("token-1");
				PelleVio.shared.handleDeepLink("app://game/7");
				// The dictionary holds b before a. The expected JSON keeps that insertion order,
				// with keys and values as parallel arrays.
				PelleVio.shared.handlePushNotificationInfo(new Dictionary<string, string> { ["b"] = "2", ["a"] = "1" });
			});

			Assert.Contains("PushManager::setFCMToken(token = token-1)", output);
			Assert.Contains("PushManager::handleDeepLink(url = app://game/7)", output);
			Assert.Contains("PushManager::handlePushNotificationInfo(pushData = {\"keys\":[\"b\",\"a\"],\"values\":[\"2\",\"1\"]})", output);
		}
	}

	public class LifecycleTests : HostTest
	{
		[Fact]
		public void BackgroundAndForegroundRaiseTheirEvents()
		{
			var raised = new List<string>();
			Action background = () => raised.Add("background");
			Action foreground = () => raised.Add("foreground");
			PelleVio.EAZApplicationEnteredBackground += background;
			PelleVio.EAZApplicationEnteredForeground += foreground;
			Send("EnteredBackground");
			Send("EnteredForeground");
			PelleVio.EAZApplicationEnteredBackground -= background;
			PelleVio.EAZApplicationEnteredForeground -= foreground;

			Assert.Equal(new[] { "background", "foreground" }, raised);
		}
	}

	public class LoggingAndSettingsTests : HostTest
	{
		/// <summary>
		/// DEBUG_MODE is private, so the test reaches it by reflection to switch logging off.
		/// </summary>
		static readonly FieldInfo debugMode = typeof(PelleVioSettingsBase).GetField("DEBUG_MODE", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// Destroy marks each settings object dead and drops it from the objects Resources returns.
		/// </summary>
		static void DestroyAllSettings()
		{
			foreach (PelleVioSettingsBase settings in Resources.FindObjectsOfTypeAll<PelleVioSettingsBase>())
			{
				UnityEngine.Object.Destroy(settings);
			}
		}

		[Fact]
		public void LogWritesThePrefixAtItsLevelAndNothingWithDebugModeOff()
		{
			// Each line is "[Level] PelleVio::message", and the default level is Log.
			Assert.Equal("[Log] PelleVio::a" + Environment.NewLine + "[Warning] PelleVio::b" + Environment.NewLine + "[Error] PelleVio::c" + Environment.NewLine,
				Output(() => { PelleVio.Log("a"); PelleVio.Log("b", LogLevel.Warning); PelleVio.Log("c", LogLevel.Error); }));

			debugMode.SetValue(PelleVioSettingsBase.Instance, false);
			try
			{
				Assert.Equal("", Output(() => PelleVio.Log("c", LogLevel.Error)));
			}
			finally
			{
				// The settings instance is shared by all tests, so the flag is restored even when
				// the assertion fails.
				debugMode.SetValue(PelleVioSettingsBase.Instance, true);
			}
		}

		[Fact]
		public void WithNoSettingsAFreshOneIsMadeAndWithSeveralTheFirstIsTaken()
		{
			DestroyAllSettings();
			PelleVioSettingsBase fresh = null;
			Assert.Contains("[Error] No asset of type \"PelleVioSettingsBase\"", Output(() => fresh = PelleVioSettingsBase.Instance));
			// The implicit bool conversion is true only for an object that is neither null nor
			// destroyed.
			Assert.True(fresh);

			DestroyAllSettings();
			var first = ScriptableObject.CreateInstance<PelleVioSettingsBase>();
			ScriptableObject.CreateInstance<PelleVioSettingsBase>();
			PelleVioSettingsBase taken = null;
			Assert.Contains("[Error] There's more than one asset of type \"PelleVioSettingsBase\"", Output(() => taken = PelleVioSettingsBase.Instance));
			// With two settings objects, the one created first is expected.
			Assert.Same(first, taken);
		}
	}
}
