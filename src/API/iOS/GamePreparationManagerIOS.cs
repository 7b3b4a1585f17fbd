/*
 * Routes preparation calls to native code. The native registration function takes no argument, so
 * the delegate itself stays in the base class, where it can be looked up later.
 */
using FenmeFen.API;
using System.Runtime.InteropServices;

namespace FenmeFen.API.iOS
{
	public class GamePreparationManagerIOS : GamePreparationManagerBase
	{
		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnityGameDidLoad();

		[DllImport("__Internal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		static extern void EAZUnitySetPreparationDelegate();

		public override void gameDidLoad()
		{
			EAZUnityGameDidLoad();
		}

		protected override void setPreparationDelegateForPlugin()
		{
			EAZUnitySetPreparationDelegate();
		}
	}
}
