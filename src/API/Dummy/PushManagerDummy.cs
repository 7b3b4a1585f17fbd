/*
 * Implements push handling with log-only methods. Deep links, notification data and tokens are
 * recorded at verbose level but are otherwise ignored.
 */
using FenmeFen.API;

namespace FenmeFen.API.Dummy
{
	public class PushManagerDummy : IPushManager
	{
		public void handleDeepLink(string url)
		{
			PelleVio.Log("PushManager::handleDeepLink(url = " + url + ")", LogLevel.Verbose);
		}

		public void handlePushNotificationInfo(string pushData)
		{
			PelleVio.Log("PushManager::handlePushNotificationInfo(pushData = " + pushData + ")", LogLevel.Verbose);
		}

		public void setFCMToken(string token)
		{
			PelleVio.Log("PushManager::setFCMToken(token = " + token + ")", LogLevel.Verbose);
		}
	}
}
