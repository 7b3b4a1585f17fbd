/*
 * Signals that the game has loaded and registers the preparation delegate.
 */
namespace FenmeFen
{
	public interface IEAZGamePreparationManager
	{
		void gameDidLoad();
		void setPreparationDelegate(EAZGamePreparationDelegate preparationDelegate);
	}
}
