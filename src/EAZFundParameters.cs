/*
 * Serializable analytics payload that adds an integer amount and a currency string to the
 * inherited user id.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZFundParameters : EAZBaseAnalyticsParameters
	{
		public int amount;
		public string currency;

		public EAZFundParameters() { }


		public EAZFundParameters(string userId, int amount, string currency)
		{
			this.userId = userId;
			this.amount = amount;
			this.currency = currency;
		}
	}
}
