/*
 * The SDK target environment; the iOS configurator sends member names verbatim to native code.
 */
namespace FenmeFen
{
	public enum PelleVioEnvironment
	{
		sandbox,
		production
	}
}
