/*
 * Serializable analytics payload pairing the inherited user id with an integer login day.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZLoginDayParameters : EAZBaseAnalyticsParameters
	{
		public int day;

		public EAZLoginDayParameters() { }

		public EAZLoginDayParameters(string userId, int day)
		{
			this.userId = userId;
			this.day = day;
		}
	}
}
