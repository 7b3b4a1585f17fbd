/*
 * Stands in for native preparation. Registering the delegate asks the PelleVio object to load
 * resources for a fixed id, and gameDidLoad answers with randomly built start info.
 */
using FenmeFen.API;
using UnityEngine;

namespace FenmeFen.API.Dummy
{
	public class GamePreparationManagerDummy : GamePreparationManagerBase
	{
		protected override void setPreparationDelegateForPlugin()
		{
			PelleVio.Log("GamePreparationManager::setPreparationDelegate", LogLevel.Verbose);
			PelleVio.shared.gameObject.SendMessage("StartLoadingGameResourcesFor", "gameID");
		}

		public override void gameDidLoad()
		{
			PelleVio.Log("GamePreparationManager::gameDidLoad", LogLevel.Verbose);

			// Builds 35 numbers, each from 1 to 34 because Random.Range's int maximum is
			// exclusive, joined by hyphens.
			string board = Random.Range(1, 35).ToString();
			for (int i = 1; i < 35; ++i)
			{
				board += "-" + Random.Range(1, 35).ToString();
			}

			EAZGameStartInfo info = new EAZGameStartInfo(30, board, true, "en", 45);

			PelleVio.shared.gameObject.SendMessage("ProvideGameControllerWithStartGameInfo", info.ToString());
		}
	}
}
