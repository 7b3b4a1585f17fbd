/*
 * Serializable analytics payload pairing the inherited user id with a game name, and extended by
 * the bet variant.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZGameParameters : EAZBaseAnalyticsParameters
	{
		public string gameName;

		public EAZGameParameters() { }

		public EAZGameParameters(string userId, string gameName)
		{
			this.userId = userId;
			this.gameName = gameName;
		}

	}

}
