/*
 * Serializable analytics payload pairing the inherited user id with the name of a visited page.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZPageVisitedParameters : EAZBaseAnalyticsParameters
	{
		public string pageName;

		public EAZPageVisitedParameters() { }

		public EAZPageVisitedParameters(string userId, string pageName)
		{
			this.userId = userId;
			this.pageName = pageName;
		}
	}
}
