/*
 * Serializable base carrying the user id shared by the derived analytics parameter classes.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZBaseAnalyticsParameters
	{
		public string userId;

		public EAZBaseAnalyticsParameters() { }

		public EAZBaseAnalyticsParameters(string userId)
		{
			this.userId = userId;
		}

	}
}
