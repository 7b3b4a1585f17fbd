/*
 * Callbacks a game receives during play: game end, opponent score and waiting.
 */
namespace FenmeFen
{
	public interface EAZGamePlayDelegate
	{
		void didEndGame();
		void didReceiveOpponentsScore(long score);

		void waitingForOpponent();
	}
}
