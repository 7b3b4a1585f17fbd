/*
 * Serializable analytics payload recording the level number a user reached, alongside the
 * inherited user id.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZLevelReachedParameters : EAZBaseAnalyticsParameters
	{
		public int level;

		public EAZLevelReachedParameters() { }

		public EAZLevelReachedParameters(string userId, int level)
		{
			this.userId = userId;
			this.level = level;
		}

	}

}
