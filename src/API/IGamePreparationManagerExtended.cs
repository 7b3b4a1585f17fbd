/*
 * Adds read access to the registered preparation delegate.
 */
using FenmeFen;

namespace FenmeFen.API
{
	internal interface IGamePreparationManagerExtended : IEAZGamePreparationManager
	{
		EAZGamePreparationDelegate getPreparationDelegate();
	}
}
