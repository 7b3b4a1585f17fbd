/*
 * The events ask the game to show ads, and the six methods report each ad's outcome back.
 */
using System;

namespace FenmeFen
{
	public interface IEAZAdsManager
	{
		event Action OnShowRewardedVideoAds;
		event Action OnShowInterstitialAds;

		void RewardedVideoAdsSuccess();

		void RewardedVideoAdsError();

		void RewardedVideoAdsCancel();

		void InterstitialAdsSuccess();

		void InterstitialAdsError();

		void InterstitialAdsCancel();
	}
}
