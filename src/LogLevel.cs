/*
 * Severity levels for PelleVio.Log, numbered upward from Verbose at zero.
 */
using UnityEngine;

namespace FenmeFen
{
	public enum LogLevel
	{
		Verbose,
		Warning,
		Error
	}
}
