/*
 * SDK setup: the event object name and the target environment.
 */
namespace FenmeFen.API
{
	internal interface ISharedConfigurator
	{
		void setEventObjectName(string name);
		void setSDKEnvironment(PelleVioEnvironment environment);
	}
}
