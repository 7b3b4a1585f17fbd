/*
 * Serializable analytics payload pairing the inherited user id with an integer walkthrough step
 * number.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZWalkthroughStepParameters : EAZBaseAnalyticsParameters
	{
		public int stepNumber;

		public EAZWalkthroughStepParameters() { }

		public EAZWalkthroughStepParameters(string userId, int stepNumber)
		{
			this.userId = userId;
			this.stepNumber = stepNumber;
		}
	}
}
