/*
 * Serializable analytics payload pairing the inherited user id with an integer number of games.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZNumberOfGamesParameters : EAZBaseAnalyticsParameters
	{
		public int numberOfGames;

		public EAZNumberOfGamesParameters() { }

		public EAZNumberOfGamesParameters(string userId, int numberOfGames)
		{
			this.userId = userId;
			this.numberOfGames = numberOfGames;
		}
	}
}
