/*
 * Accepts SDK configuration calls and only logs them verbosely, leaving the environment and event
 * object name unused.
 */
namespace FenmeFen.API.Dummy
{
	internal class SharedConfiguratorDummy : ISharedConfigurator
	{
		public void setSDKEnvironment(PelleVioEnvironment environment)
		{
			PelleVio.Log("shared::setSDKEnvironment(environment = " + environment.ToString() + ")", LogLevel.Verbose);
		}

		public void setEventObjectName(string name)
		{
			PelleVio.Log("shared::setEventObjectName(name = " + name + ")", LogLevel.Verbose);
		}
	}
}
