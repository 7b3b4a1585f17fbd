/*
 * Serializable analytics payload extending the game parameters with an integer bet, so it carries
 * user id, game name and bet.
 */
using UnityEngine;


namespace FenmeFen
{
	[System.Serializable]
	public class EAZPlayedBetGameParameters : EAZGameParameters
	{
		public int bet;

		public EAZPlayedBetGameParameters() { }

		public EAZPlayedBetGameParameters(string userId, string gameName, int bet)
		{
			this.userId = userId;
			this.gameName = gameName;
			this.bet = bet;
		}

	}
}
