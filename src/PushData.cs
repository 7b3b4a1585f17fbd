/*
 * Serializable key/value payload held as two parallel string arrays, a shape JsonUtility can write
 * through ToString.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace FenmeFen
{
	[System.Serializable]
	public class PushData
	{
		public string[] keys;
		public string[] values;

		public PushData(string[] keys, string[] values)
		{
			this.keys = keys;
			this.values = values;
		}

		/// <summary>
		/// Copies both collections into new arrays, so keys[i] pairs with values[i] only when both
		/// enumerate in matching order.
		/// </summary>
		public PushData(ICollection<string> keys, ICollection<string> values)
		{
			this.keys = new string[keys.Count];
			this.values = new string[values.Count];
			keys.CopyTo(this.keys, 0);
			values.CopyTo(this.values, 0);
		}

		public PushData() { }

		override public string ToString()
		{
			return JsonUtility.ToJson(this);
		}
	}
}
