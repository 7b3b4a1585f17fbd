/*
 * Forwards SDK setup to native code as ANSI strings.
 */
using System.Runtime.InteropServices;

namespace FenmeFen.API.iOS
{
	internal class SharedConfiguratorIOS : ISharedConfigurator
	{
		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnitySetEventObjectName(string name);

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnitySetEnvironment(string key);

		public void setSDKEnvironment(PelleVioEnvironment environment)
		{
			// The enum is sent by its name, so native code receives "sandbox" or "production", and
			// renaming a member changes the string it gets.
			EAZUnitySetEnvironment(environment.ToString());
		}

		public void setEventObjectName(string name)
		{
			EAZUnitySetEventObjectName(name);
		}
	}
}
