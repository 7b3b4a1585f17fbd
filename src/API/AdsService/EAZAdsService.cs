/*
 * Connects ad display to a native plugin linked into the app binary ("__Internal"). Building an
 * instance registers it with the native side. Show requests only raise C# events, so whoever
 * subscribes decides how to display an ad. Each of the six result methods forwards one outcome,
 * success, error or cancel for rewarded or interstitial ads, to its matching native function.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace FenmeFen.API.AdsService
{
	internal class EAZAdsService : IEAZAdsManager
	{
		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityRewardedVideoAdsSuccess();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityRewardedVideoAdsError();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityRewardedVideoAdsCancel();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityInterstitialAdsSuccess();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityInterstitialAdsError();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityInterstitialAdsCancel();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnitySetAdsManagerDelegate();

		public event Action OnShowRewardedVideoAds;
		public event Action OnShowInterstitialAds;

		internal EAZAdsService()
		{
			// This runs on each construction. The native function takes no argument, so nothing
			// tells it which instance registered.
			EAZUnitySetAdsManagerDelegate();
		}

		public void ShowRewardedVideo()
		{
			// The null-conditional call makes a show request do nothing when no handler is
			// subscribed, and then no result method is called by this class.
			OnShowRewardedVideoAds?.Invoke();
		}
		public void ShowInterstitial()
		{
			OnShowInterstitialAds?.Invoke();
		}

		public void InterstitialAdsCancel()
		{
			EAZUnityInterstitialAdsCancel();
		}

		public void InterstitialAdsError()
		{
			EAZUnityInterstitialAdsError();
		}

		public void InterstitialAdsSuccess()
		{
			EAZUnityInterstitialAdsSuccess();
		}

		public void RewardedVideoAdsCancel()
		{
			EAZUnityRewardedVideoAdsCancel();
		}

		public void RewardedVideoAdsError()
		{
			EAZUnityRewardedVideoAdsError();
		}

		public void RewardedVideoAdsSuccess()
		{
			EAZUnityRewardedVideoAdsSuccess();
		}
	}
}
