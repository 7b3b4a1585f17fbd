/* Stand-in for the native iOS plugin, which cannot be had here: each EAZUnity function that the
   scripts in src/ import from "__Internal" prints its name and argument on standard output and
   does nothing else. Built into lib__Internal.so, the file .NET on Linux loads for "__Internal". */
#include <inttypes.h>
#include <stdio.h>

static void say(const char *name, const char *argument)
{
	printf("native: %s(%s)\n", name, argument);
	fflush(stdout);
}

static void say_score(const char *name, int64_t score)
{
	char argument[24];
	snprintf(argument, sizeof argument, "%" PRId64, score);
	say(name, argument);
}

void EAZUnitySetEventObjectName(const char *name) { say(__func__, name); }
void EAZUnitySetEnvironment(const char *key) { say(__func__, key); }
void EAZUnitySetFCMToken(const char *token) { say(__func__, token); }

void EAZUnitySetPreparationDelegate(void) { say(__func__, ""); }
void EAZUnityGameDidLoad(void) { say(__func__, ""); }

void EAZUnityDidStartPlaying(void) { say(__func__, ""); }
void EAZUnitySendScore(int64_t score) { say_score(__func__, score); }
void EAZUnityFinishPlayingWithFinalScore(int64_t score) { say_score(__func__, score); }
void EAZUnityLeaveGame(void) { say(__func__, ""); }

void EAZUnitySetAdsManagerDelegate(void) { say(__func__, ""); }
void EAZUnityInterstitialAdsSuccess(void) { say(__func__, ""); }
void EAZUnityInterstitialAdsError(void) { say(__func__, ""); }
void EAZUnityInterstitialAdsCancel(void) { say(__func__, ""); }
void EAZUnityRewardedVideoAdsSuccess(void) { say(__func__, ""); }
void EAZUnityRewardedVideoAdsError(void) { say(__func__, ""); }
void EAZUnityRewardedVideoAdsCancel(void) { say(__func__, ""); }
