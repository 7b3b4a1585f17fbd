/*
 * Passes only the messaging token to native code; deep links and push data are accepted and
 * dropped.
 */
using System.Runtime.InteropServices;

namespace FenmeFen.API.iOS
{
	public class PushManagerIOS : IPushManager
	{
		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnitySetFCMToken(string token);

		public void handleDeepLink(string url)
		{
		}

		public void handlePushNotificationInfo(string pushData)
		{
		}

		public void setFCMToken(string token)
		{
			EAZUnitySetFCMToken(token);
		}
	}
}
