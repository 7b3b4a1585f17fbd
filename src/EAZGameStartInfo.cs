/*
 * Serializable start settings for a game session, namely duration, a levels string, a sound flag,
 * language and timeout gap, which ToString renders as JSON.
 */
using UnityEngine;

namespace FenmeFen
{
	[System.Serializable]
	public class EAZGameStartInfo
	{
		public int gameDuration;
		public string levels;
		public bool gameSoundOn;
		public string lang;
		public int gameTimeoutGap;

		public EAZGameStartInfo() {	}

		public EAZGameStartInfo(int gameDuration, string levels, bool gameSoundOn, string lang, int gameTimeoutGap)
		{
			this.gameDuration = gameDuration;
			this.levels = levels;
			this.gameSoundOn = gameSoundOn;
			this.lang = lang;
			this.gameTimeoutGap = gameTimeoutGap;
		}

		/// <summary>
		/// JsonUtility writes only the public serializable fields, so any added field must follow
		/// that rule to appear.
		/// </summary>
		override public string ToString()
		{
			return JsonUtility.ToJson(this);
		}
	}
}
