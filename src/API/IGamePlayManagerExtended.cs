/*
 * Adds read access to the registered game-play delegate.
 */
namespace FenmeFen.API
{
	internal interface IGamePlayManagerExtended : IEAZGamePlayManager
	{
		EAZGamePlayDelegate getGamePlayDelegate();
	}
}
