/*
 * Push callbacks: a messaging token, deep links and notification payloads.
 */
namespace FenmeFen.API
{
	internal interface IPushManager
	{
		void setFCMToken(string token);
		void handleDeepLink(string url);
		void handlePushNotificationInfo(string pushData);
	}
}
