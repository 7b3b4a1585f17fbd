/*
 * Keeps the preparation delegate for platform subclasses and lets each one notify its plugin. The
 * delegate is stored before the hook runs, so anything the hook triggers can already fetch it.
 */
namespace FenmeFen.API
{
	public abstract class GamePreparationManagerBase : IGamePreparationManagerExtended
	{
		private EAZGamePreparationDelegate preparationDelegate;

		public EAZGamePreparationDelegate getPreparationDelegate()
		{
			return preparationDelegate;
		}

		public void setPreparationDelegate(EAZGamePreparationDelegate preparationDelegate)
		{
			this.preparationDelegate = preparationDelegate;
			setPreparationDelegateForPlugin();
		}

		protected abstract void setPreparationDelegateForPlugin();
		public abstract void gameDidLoad();
	}
}
