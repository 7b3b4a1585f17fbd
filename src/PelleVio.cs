/*
 * Bridges a native host and Unity through one persistent component, created before the first scene
 * loads, which owns the configurator, push, preparation, play and ads services, choosing Dummy
 * implementations in the editor and iOS ones otherwise. Incoming messages arrive as strings on
 * private handlers, which either parse JSON into parameter objects and raise static events, or
 * pass parsed values to the delegates registered on the preparation and play managers. Outgoing
 * calls go through the public manager properties and the push methods. InitSingleton must finish
 * before these members are used, since it is the only place the services are assigned.
 */
using FenmeFen.API;
using FenmeFen.API.AdsService;
using FenmeFen.API.Dummy;
using FenmeFen.API.iOS;
using System;
using UnityEngine;

namespace FenmeFen
{
    public class PelleVio : MonoBehaviour
    {
        /// <summary>
        /// Prefixed to every message Log writes; for example Log("x") prints "PelleVio::x".
        /// </summary>
        internal const string EAZTag = "PelleVio::";

        /// <summary>
        /// These events are static, so subscriptions outlive scene changes and do not depend on
        /// which instance raised them; a subscriber stays referenced until it removes itself. Each
        /// event is raised only from its matching handler below, and with no subscribers the parsed
        /// object is dropped.
        /// </summary>
        public static event Action<EAZGameParameters> EAZPlayedChallengeEvent;
        public static event Action<EAZGameParameters> EAZPlayedEuroChallengeEvent;
        public static event Action<EAZGameParameters> EAZPlayedFirstGameEvent;
        public static event Action<EAZFundParameters> EAZRevenueEvent;
        public static event Action<EAZFundParameters> EAZDepositEvent;
        public static event Action<EAZLevelReachedParameters> EAZLevelReachedEvent;
        public static event Action<EAZLoginDayParameters> EAZLoginClassicRetentionEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZLoginEvent;
        public static event Action<EAZLoginDayParameters> EAZLoginRollingRetentionEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZSignupEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZDeletedNotificationEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZOpenedNotificationEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZReadAllNotificationsEvent;
        public static event Action<EAZGameParameters> EAZLostSyneroCoinGameEvent;
        public static event Action<EAZGameParameters> EAZLostEuroGameEvent;
        public static event Action<EAZPlayedBetGameParameters> EAZPlayedSyneroCoinBetGameEvent;
        public static event Action<EAZPlayedBetGameParameters> EAZPlayedEuroBetGameEvent;
        public static event Action<EAZGameParameters> EAZWonSyneroCoinGameEvent;
        public static event Action<EAZGameParameters> EAZWonEuroGameEvent;
        public static event Action<EAZNumberOfGamesParameters> EAZNumberOfEuroGamesPlayedEvent;
        public static event Action<EAZNumberOfGamesParameters> EAZNumberOfEuroGamesWonEvent;
        public static event Action<EAZNumberOfGamesParameters> EAZNumberOfGamesPlayedEvent;
        public static event Action<EAZNumberOfGamesParameters> EAZNumberOfGamesWonEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZAvatarChangedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZCharityEditedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZEmailLanguageChangedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZEmailSubscribedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZEmailUnsubscribedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZHelpCenterSentMessageEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZLogoutEvent;
        public static event Action<EAZPageVisitedParameters> EAZPageVisitedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZPasswordChangedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZPaymentInformationSavedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZReferralCodeCopiedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZSocialNetworkAddedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZSoundSettingsChangedEvent;
        public static event Action<EAZFundParameters> EAZWithdrawEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZUserNameChangedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZGameWalkthroughCompletedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZGameWalkthroughSkippedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZGameWalkthroughStepCompletedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZHomeWalkthroughCompletedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZHomeWalkthroughSkippedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZHomeWalkthroughStepCompletedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZProfileWalkthroughCompletedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZProfileWalkthroughSkippedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZProfileWalkthroughStepCompletedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZSettingsWalkthroughCompletedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZSettingsWalkthroughSkippedEvent;
        public static event Action<EAZWalkthroughStepParameters> EAZSettingsWalkthroughStepCompletedEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZWalkthroughResetEvent;
        public static event Action<EAZBaseAnalyticsParameters> EAZWatchedInterstitialAdEvent;
        public static event Action<EAZRewardAdParameters> EAZWatchedRewardedAdEvent;

        /// <summary>
        /// Set by the first Awake to run and never cleared in this class; it is null until
        /// InitSingleton creates the container.
        /// </summary>
        public static PelleVio shared
        {
            get;
            private set;
        }

        /// <summary>
        /// These four are assigned only in InitSingleton and only on the shared instance, so any
        /// other instance holds nulls. The preparation and play managers are kept as their extended
        /// interfaces because the handlers below need getPreparationDelegate and
        /// getGamePlayDelegate, which the public properties do not expose.
        /// </summary>
        private IGamePreparationManagerExtended gamePreparationManagerExt;
        private IGamePlayManagerExtended gamePlayManagerExt;
        private ISharedConfigurator sharedConfigurator;
        private IPushManager pushManager;

        /// <summary>
        /// Created together with the component, unlike the other services, so it exists before
        /// InitSingleton assigns the rest; adsManager and the two ad handlers share this one
        /// object.
        /// </summary>
        private EAZAdsService adsService = new EAZAdsService();

        /// <summary>
        /// Returns the extended object through its narrower interface, so callers get the same
        /// instance the handlers read delegates from.
        /// </summary>
        public IEAZGamePreparationManager gamePreparationManager { get => gamePreparationManagerExt; }

        public IEAZGamePlayManager gamePlayManager { get => gamePlayManagerExt; }

        /// <summary>
        /// Outside code sees only IEAZAdsManager, while the handlers below call ShowInterstitial
        /// and ShowRewardedVideo on the concrete type.
        /// </summary>
        public IEAZAdsManager adsManager { get => adsService; }

        /// <summary>
        /// Unity calls this once per run before the first scene loads, so shared and its services
        /// exist before any scene object's Awake or Start can reach them.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void InitSingleton()
        {
            // The object is created with the PelleVio component attached, so Awake runs
            // inside this constructor call and sets shared before the next lines read it.
            GameObject singletonContainer = new GameObject("EazInteropService", new[] { typeof(PelleVio) });
            // Keeps the container, and with it shared, alive across scene loads; without it the
            // first scene change would destroy the component and leave shared referring to a
            // destroyed object.
            DontDestroyOnLoad(singletonContainer);
            // Each factory checks Application.isEditor, so the four services are either all Dummy
            // or all iOS; the configurator gets its settings only after all four are assigned.
            shared.sharedConfigurator = GetSharedConfigurator();
            shared.gamePreparationManagerExt = GetGamePreparationManager();
            shared.gamePlayManagerExt = GetGamePlayManager();
            shared.pushManager = GetPushManager();

            // Passes the container's name, read back from the object instead of repeated, so
            // renaming the GameObject above changes what the configurator receives.
            shared.sharedConfigurator.setEventObjectName(singletonContainer.name);
            // This is the only call that forwards the environment, so a later change to the
            // settings asset is not passed on by this class.
            shared.sharedConfigurator.setSDKEnvironment(PelleVioSettingsBase.Instance.GetEnvironment());

            Type t = typeof(UnityEngine.iOS.RemoteNotification);
        }

        /// <summary>
        /// Each factory returns the Dummy implementation in the editor, where it plays the host,
        /// and the iOS implementation otherwise.
        /// </summary>
        private static ISharedConfigurator GetSharedConfigurator()
        {
            return Application.isEditor ? new SharedConfiguratorDummy() : new SharedConfiguratorIOS();
        }

        private static IGamePreparationManagerExtended GetGamePreparationManager()
        {
            return Application.isEditor ? new GamePreparationManagerDummy() : new GamePreparationManagerIOS();
        }

        private static IGamePlayManagerExtended GetGamePlayManager()
        {
            return Application.isEditor ? new GamePlayManagerDummy() : new GamePlayManagerIOS();
        }

        private static IPushManager GetPushManager()
        {
            return Application.isEditor ? new PushManagerDummy() : new PushManagerIOS();
        }

        /// <summary>
        /// Writes nothing unless the settings asset's debug flag is on, and the flag is read on
        /// every call rather than cached. The level picks the Unity console method; a level
        /// matching none of the three cases prints nothing.
        /// </summary>
        internal static void Log(string msg, LogLevel lvl = LogLevel.Verbose)
        {
            if (PelleVioSettingsBase.Instance.GetDebugMode())
            {
                msg = EAZTag + msg;
                switch (lvl)
                {
                    case LogLevel.Verbose:
                        Debug.Log(msg);
                        break;
                    case LogLevel.Warning:
                        Debug.LogWarning(msg);
                        break;
                    case LogLevel.Error:
                        Debug.LogError(msg);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs during the GameObject constructor in InitSingleton. A later PelleVio, for example
        /// one placed in a scene, finds shared already set and destroys only its own component,
        /// leaving its GameObject in place.
        /// </summary>
        private void Awake()
        {
            if (shared == null)
            {
                shared = this;
            }
            else
            {
                Destroy(this);
            }
        }

        /// <summary>
        /// Hands PushData the dictionary's Keys and Values as two separate collections, then
        /// forwards PushData's string form; a null info throws before the push manager is reached.
        /// </summary>
        public void handlePushNotificationInfo(System.Collections.Generic.IDictionary<string, string> info)
        {
            PushData pushData = new PushData(info.Keys, info.Values);
            pushManager.handlePushNotificationInfo(pushData.ToString());
        }

        /// <summary>
        /// Forwards to the push manager picked in InitSingleton; call these on shared, since no
        /// other instance is given a push manager.
        /// </summary>
        public void setFCMToken(string token)
        {
            pushManager.setFCMToken(token);
        }

        /// <summary>
        /// The url is passed through unchanged, with no parsing or check.
        /// </summary>
        public void handleDeepLink(String url)
        {
            pushManager.handleDeepLink(url);
        }

        #region native calls handling
        /// <summary>
        /// Every handler in this region follows one pattern: log its name, parse the string with
        /// JsonUtility into the event's parameter type, then raise the static event. Parsing runs
        /// even with no subscribers, and malformed JSON makes FromJson throw, so that message
        /// raises no event. The handlers are private and take at most one string, the shape Unity's
        /// SendMessage accepts; if they are reached that way, the method name is the address, and
        /// renaming one stops its messages arriving.
        /// </summary>
        private void OnEAZPlayedChallengeEvent(string message)
        {
            Log($"OnEAZPlayedChallengeEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZGameParameters>(message);
            EAZPlayedChallengeEvent?.Invoke(parameters);
        }

        private void OnEAZPlayedEuroChallengeEvent(string message)
        {
            Log($"OnEAZPlayedEuroChallengeEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZGameParameters>(message);
            EAZPlayedEuroChallengeEvent?.Invoke(parameters);
        }

        private void OnEAZPlayedFirstGameEvent(string message)
        {
            // This handler, like every one that puts message in brackets, copies the raw JSON into
            // the log line, so in debug mode the payload appears in the console.
            Log($"OnEAZPlayedFirstGameEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZGameParameters>(message);
            EAZPlayedFirstGameEvent?.Invoke(parameters);
        }

        private void OnEAZRevenueEvent(string message)
        {
            Log($"OnEAZRevenueEvent [{message}]", LogLevel.Verbose);
            // Revenue, deposit and withdraw all carry EAZFundParameters, so a subscriber tells
            // them apart only by which event it joined.
            var parameters = JsonUtility.FromJson<EAZFundParameters>(message);
            EAZRevenueEvent?.Invoke(parameters);
        }

        private void OnEAZDepositEvent(string message)
        {
            Log($"OnEAZDepositEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZFundParameters>(message);
            EAZDepositEvent?.Invoke(parameters);
        }

        private void OnEAZLevelReachedEvent(string message)
        {
            Log($"OnEAZLevelReachedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZLevelReachedParameters>(message);
            EAZLevelReachedEvent?.Invoke(parameters);
        }

        private void OnEAZLoginClassicRetentionEvent(string message)
        {
            Log($"OnEAZLoginClassicRetentionEvent [{message}]", LogLevel.Verbose);
            // Classic and rolling retention share EAZLoginDayParameters; only the event raised
            // separates the two.
            var parameters = JsonUtility.FromJson<EAZLoginDayParameters>(message);
            EAZLoginClassicRetentionEvent?.Invoke(parameters);
        }

        private void OnEAZLoginEvent(string message)
        {
            Log($"OnEAZLoginEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZLoginEvent?.Invoke(parameters);
        }

        private void OnEAZLoginRollingRetentionEvent(string message)
        {
            Log($"OnEAZLoginRollingRetentionEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZLoginDayParameters>(message);
            EAZLoginRollingRetentionEvent?.Invoke(parameters);
        }

        private void OnEAZSignupEvent(string message)
        {
            Log($"OnEAZSignupEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZSignupEvent?.Invoke(parameters);
        }

        private void OnEAZDeletedNotificationEvent(string message)
        {
            Log($"OnEAZDeletedNotificationEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZDeletedNotificationEvent?.Invoke(parameters);
        }

        private void OnEAZOpenedNotificationEvent(string message)
        {
            Log($"OnEAZOpenedNotificationEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZOpenedNotificationEvent?.Invoke(parameters);
        }

        private void OnEAZReadAllNotificationsEvent(string message)
        {
            Log($"OnEAZReadAllNotificationsEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZReadAllNotificationsEvent?.Invoke(parameters);
        }

        private void OnEAZLostSyneroCoinGameEvent(string message)
        {
            Log($"OnEAZLostSyneroCoinGameEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZGameParameters>(message);
            EAZLostSyneroCoinGameEvent?.Invoke(parameters);
        }

        private void OnEAZLostEuroGameEvent(string message)
        {
            Log($"OnEAZLostEuroGameEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZGameParameters>(message);
            EAZLostEuroGameEvent?.Invoke(parameters);
        }

        private void OnEAZPlayedSyneroCoinBetGameEvent(string message)
        {
            Log($"OnEAZPlayedSyneroCoinBetGameEvent [{message}]", LogLevel.Verbose);
            // Both bet-game events use EAZPlayedBetGameParameters; the coin and euro variants
            // differ only in the event raised.
            var parameters = JsonUtility.FromJson<EAZPlayedBetGameParameters>(message);
            EAZPlayedSyneroCoinBetGameEvent?.Invoke(parameters);
        }

        private void OnEAZPlayedEuroBetGameEvent(string message)
        {
            Log($"OnEAZPlayedEuroBetGameEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZPlayedBetGameParameters>(message);
            EAZPlayedEuroBetGameEvent?.Invoke(parameters);
        }

        private void OnEAZWonSyneroCoinGameEvent(string message)
        {
            Log($"OnEAZWonSyneroCoinGameEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZGameParameters>(message);
            EAZWonSyneroCoinGameEvent?.Invoke(parameters);
        }

        private void OnEAZWonEuroGameEvent(string message)
        {
            Log($"OnEAZWonEuroGameEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZGameParameters>(message);
            EAZWonEuroGameEvent?.Invoke(parameters);
        }

        private void OnEAZNumberOfEuroGamesPlayedEvent(string message)
        {
            Log($"OnEAZNumberOfEuroGamesPlayedEvent [{message}]", LogLevel.Verbose);
            // The four games-played and games-won counters share EAZNumberOfGamesParameters, so a
            // subscriber tells them apart only by the event it joined.
            var parameters = JsonUtility.FromJson<EAZNumberOfGamesParameters>(message);
            EAZNumberOfEuroGamesPlayedEvent?.Invoke(parameters);
        }

        private void OnEAZNumberOfEuroGamesWonEvent(string message)
        {
            Log($"OnEAZNumberOfEuroGamesWonEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZNumberOfGamesParameters>(message);
            EAZNumberOfEuroGamesWonEvent?.Invoke(parameters);
        }

        private void OnEAZNumberOfGamesPlayedEvent(string message)
        {
            Log($"OnEAZNumberOfGamesPlayedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZNumberOfGamesParameters>(message);
            EAZNumberOfGamesPlayedEvent?.Invoke(parameters);
        }

        private void OnEAZNumberOfGamesWonEvent(string message)
        {
            Log($"OnEAZNumberOfGamesWonEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZNumberOfGamesParameters>(message);
            EAZNumberOfGamesWonEvent?.Invoke(parameters);
        }

        private void OnEAZAvatarChangedEvent(string message)
        {
            Log($"OnEAZAvatarChangedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZAvatarChangedEvent?.Invoke(parameters);
        }

        private void OnEAZCharityEditedEvent(string message)
        {
            Log($"OnEAZCharityEditedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZCharityEditedEvent?.Invoke(parameters);
        }

        private void OnEAZEmailLanguageChangedEvent(string message)
        {
            Log($"OnEAZEmailLanguageChangedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZEmailLanguageChangedEvent?.Invoke(parameters);
        }

        private void OnEAZEmailSubscribedEvent(string message)
        {
            Log($"OnEAZEmailSubscribedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZEmailSubscribedEvent?.Invoke(parameters);
        }

        private void OnEAZEmailUnsubscribedEvent(string message)
        {
            Log($"OnEAZEmailUnsubscribedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZEmailUnsubscribedEvent?.Invoke(parameters);
        }

        private void OnEAZHelpCenterSentMessageEvent(string message)
        {
            Log($"OnEAZHelpCenterSentMessageEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZHelpCenterSentMessageEvent?.Invoke(parameters);
        }

        private void OnEAZLogoutEvent(string message)
        {
            Log($"OnEAZLogoutEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZLogoutEvent?.Invoke(parameters);
        }

        private void OnEAZPageVisitedEvent(string message)
        {
            Log($"OnEAZPageVisitedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZPageVisitedParameters>(message);
            EAZPageVisitedEvent?.Invoke(parameters);
        }

        private void OnEAZPasswordChangedEvent(string message)
        {
            Log($"OnEAZPasswordChangedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZPasswordChangedEvent?.Invoke(parameters);
        }

        private void OnEAZPaymentInformationSavedEvent(string message)
        {
            Log($"OnEAZPaymentInformationSavedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZPaymentInformationSavedEvent?.Invoke(parameters);
        }

        private void OnEAZReferralCodeCopiedEvent(string message)
        {
            Log($"OnEAZReferralCodeCopiedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZReferralCodeCopiedEvent?.Invoke(parameters);
        }

        private void OnEAZSocialNetworkAddedEvent(string message)
        {
            Log($"OnEAZSocialNetworkAddedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZSocialNetworkAddedEvent?.Invoke(parameters);
        }

        private void OnEAZSoundSettingsChangedEvent(string message)
        {
            Log($"OnEAZSoundSettingsChangedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZSoundSettingsChangedEvent?.Invoke(parameters);
        }

        private void OnEAZWithdrawEvent(string message)
        {
            Log($"OnEAZWithdrawEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZFundParameters>(message);
            EAZWithdrawEvent?.Invoke(parameters);
        }

        private void OnEAZUserNameChangedEvent(string message)
        {
            Log($"OnEAZUserNameChangedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZUserNameChangedEvent?.Invoke(parameters);
        }

        private void OnEAZGameWalkthroughCompletedEvent(string message)
        {
            Log($"OnEAZGameWalkthroughCompletedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZGameWalkthroughCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZGameWalkthroughSkippedEvent(string message)
        {
            Log($"OnEAZGameWalkthroughSkippedEvent [{message}]", LogLevel.Verbose);
            // Skipped and step-completed walkthrough events carry EAZWalkthroughStepParameters,
            // while completed events carry only the base parameters; the same split repeats for
            // the game, home, profile and settings walkthroughs.
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZGameWalkthroughSkippedEvent?.Invoke(parameters);
        }

        private void OnEAZGameWalkthroughStepCompletedEvent(string message)
        {
            Log($"OnEAZGameWalkthroughStepCompletedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZGameWalkthroughStepCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZHomeWalkthroughCompletedEvent(string message)
        {
            Log($"OnEAZHomeWalkthroughCompletedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZHomeWalkthroughCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZHomeWalkthroughSkippedEvent(string message)
        {
            Log($"OnEAZHomeWalkthroughSkippedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZHomeWalkthroughSkippedEvent?.Invoke(parameters);
        }

        private void OnEAZHomeWalkthroughStepCompletedEvent(string message)
        {
            Log($"OnEAZHomeWalkthroughStepCompletedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZHomeWalkthroughStepCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZProfileWalkthroughCompletedEvent(string message)
        {
            Log($"OnEAZProfileWalkthroughCompletedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZProfileWalkthroughCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZProfileWalkthroughSkippedEvent(string message)
        {
            Log($"OnEAZProfileWalkthroughSkippedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZProfileWalkthroughSkippedEvent?.Invoke(parameters);
        }

        private void OnEAZProfileWalkthroughStepCompletedEvent(string message)
        {
            Log($"OnEAZProfileWalkthroughStepCompletedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZProfileWalkthroughStepCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZSettingsWalkthroughCompletedEvent(string message)
        {
            Log($"OnEAZSettingsWalkthroughCompletedEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZSettingsWalkthroughCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZSettingsWalkthroughSkippedEvent(string message)
        {
            Log($"OnEAZSettingsWalkthroughSkippedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZSettingsWalkthroughSkippedEvent?.Invoke(parameters);
        }

        private void OnEAZSettingsWalkthroughStepCompletedEvent(string message)
        {
            Log($"OnEAZSettingsWalkthroughStepCompletedEvent [{message}]", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZWalkthroughStepParameters>(message);
            EAZSettingsWalkthroughStepCompletedEvent?.Invoke(parameters);
        }

        private void OnEAZWalkthroughResetEvent(string message)
        {
            Log($"OnEAZWalkthroughResetEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZWalkthroughResetEvent?.Invoke(parameters);
        }

        private void OnEAZWatchedRewardedAdEvent(string message)
        {
            Log($"OnEAZWatchedRewardedAdEvent", LogLevel.Verbose);
            // Rewarded-ad messages parse into EAZRewardAdParameters, while the interstitial
            // handler below uses only the base parameters.
            var parameters = JsonUtility.FromJson<EAZRewardAdParameters>(message);
            EAZWatchedRewardedAdEvent?.Invoke(parameters);
        }

        private void OnEAZWatchedInterstitialAdEvent(string message)
        {
            Log($"OnEAZWatchedInterstitialAdEvent", LogLevel.Verbose);
            var parameters = JsonUtility.FromJson<EAZBaseAnalyticsParameters>(message);
            EAZWatchedInterstitialAdEvent?.Invoke(parameters);
        }

        /// <summary>
        /// Parses the start-game JSON and passes the result to the preparation delegate, if one is
        /// registered. Unlike the analytics handlers, a parse failure is caught here: the error is
        /// logged and the delegate still receives null, so the delegate must accept a null start
        /// info. With no delegate registered, the parsed info is discarded.
        /// </summary>
        private void ProvideGameControllerWithStartGameInfo(string startGameInfoJSON)
        {
            Log("PreparationDelegate::ProvideGameControllerWithStartGameInfo with agr [" + startGameInfoJSON + "]", LogLevel.Verbose);
            EAZGameStartInfo startGameInfoParsed = null;

            try
            {
                startGameInfoParsed = JsonUtility.FromJson<EAZGameStartInfo>(startGameInfoJSON);
            }
            catch (Exception e)
            {
                Log("PreparationDelegate::Unexpected JSON startGameInfo: " + e.Message, LogLevel.Error);
            }
            // The delegate is fetched on each message, not cached, so setting or clearing it on
            // the preparation manager takes effect from the next message.
            EAZGamePreparationDelegate preparationDelegate = gamePreparationManagerExt.getPreparationDelegate();
            if (preparationDelegate != null)
            {
                preparationDelegate.provideGameControllerWithStartGameInfo(startGameInfoParsed);
            }
        }

        /// <summary>
        /// The game id is forwarded as received, with no parsing or check, and nothing happens when
        /// no delegate is registered.
        /// </summary>
        private void StartLoadingGameResourcesFor(string gameId)
        {
            Log("PreparationDelegate::StartLoadingGameResourcesFor with agr [" + gameId + "]", LogLevel.Verbose);
            EAZGamePreparationDelegate preparationDelegate = gamePreparationManagerExt.getPreparationDelegate();
            if (preparationDelegate != null)
            {
                preparationDelegate.startLoadingGameResourcesFor(gameId);
            }
        }

        /// <summary>
        /// Reaches the play manager through shared rather than this instance; on the one live
        /// instance these are the same object. Unlike the other delegate callbacks, it writes no
        /// log line.
        /// </summary>
        private void DidEndGame()
        {
            EAZGamePlayDelegate gamePlayDelegate = shared.gamePlayManagerExt.getGamePlayDelegate();
            if (gamePlayDelegate != null)
            {
                gamePlayDelegate.didEndGame();
            }
        }

        /// <summary>
        /// Parses the score as a long and notifies the delegate on both paths. For example "1500"
        /// gives 1500 and " -20 " gives -20, since a sign and surrounding white space are allowed;
        /// "abc", "1,500", null, or "99999999999999999999", which overflows a long, fail to parse,
        /// log an error and deliver 0.
        /// </summary>
        private void DidReceiveOpponentsScore(string scoreStr)
        {
            long score;
            if (!(long.TryParse(scoreStr, out score)))
            {
                score = 0;
                Log("GamePlayDelegate::DidReceiveOpponentsScore has triggered with wrong argument score [" + scoreStr + "]", LogLevel.Error);
            }
            else
            {
                Log("GamePlayDelegate::DidReceiveOpponentsScore has triggered with score [" + score.ToString() + "]", LogLevel.Verbose);
            }
            EAZGamePlayDelegate gamePlayDelegate = shared.gamePlayManagerExt.getGamePlayDelegate();
            if (gamePlayDelegate != null)
            {
                gamePlayDelegate.didReceiveOpponentsScore(score);
            }
        }

        /// <summary>
        /// The message carries no payload, and only the play delegate is notified; no static event
        /// is raised.
        /// </summary>
        private void WaitingForOpponent()
        {
            Log("GamePlayDelegate::WaitingForOpponent has triggered", LogLevel.Verbose);
            EAZGamePlayDelegate gamePlayDelegate = shared.gamePlayManagerExt.getGamePlayDelegate();
            if (gamePlayDelegate != null)
            {
                gamePlayDelegate.waitingForOpponent();
            }
        }

        /// <summary>
        /// Both ad handlers use the same adsService that adsManager exposes, so ads started by a
        /// native message and ads started from C# go through one service.
        /// </summary>
        private void ShowInterstitialAds()
        {
            adsService.ShowInterstitial();
        }

        private void ShowRewardedVideoAds()
        {
            adsService.ShowRewardedVideo();
        }

        /// <summary>
        /// Like the analytics events these are static, but they carry no parameters, so subscribers
        /// learn only that the transition happened.
        /// </summary>
        public static event Action EAZApplicationEnteredBackground;
        public static event Action EAZApplicationEnteredForeground;

        /// <summary>
        /// The log line is written before subscribers run, so it still appears if one of them
        /// throws.
        /// </summary>
        private void EnteredBackground()
        {
            Log($"EAZApplicationEnteredBackground", LogLevel.Verbose);
            EAZApplicationEnteredBackground?.Invoke();
        }

        private void EnteredForeground()
        {
            Log($"EAZApplicationEnteredForeground", LogLevel.Verbose);
            EAZApplicationEnteredForeground?.Invoke();
        }
        #endregion
    }
}
