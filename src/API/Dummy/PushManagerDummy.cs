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
			// The payload is not included in this log line.
			PelleVio.Log("PushManager::handlePushNotificationInfo(url = )", LogLevel.Verbose);
		}

		public void setFCMToken(string token)
		{
			PelleVio.Log("PushManager::setFCMToken(token = " + token + ")", LogLevel.Verbose);
		}
	}
}
