/*
 * Serializable analytics payload pairing the inherited user id with a reward type string.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZRewardAdParameters : EAZBaseAnalyticsParameters
	{
		public string rewardType;

		public EAZRewardAdParameters() { }

		public EAZRewardAdParameters(string userId, string rewardType)
		{
			this.userId = userId;
			this.rewardType = rewardType;
		}

	}

}
