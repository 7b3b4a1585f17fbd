/*
 * Callbacks for preparing a game: loading resources, then receiving start info.
 */
namespace FenmeFen
{
	public interface EAZGamePreparationDelegate
	{
		void startLoadingGameResourcesFor(string gameId);
		void provideGameControllerWithStartGameInfo(EAZGameStartInfo startGameInfo);
	}
}
