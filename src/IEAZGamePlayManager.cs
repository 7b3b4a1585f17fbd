/*
 * Calls a game makes while playing, plus registering its play delegate.
 */
namespace FenmeFen
{
	public interface IEAZGamePlayManager
	{
		void didStartPlaying();
		void finishPlayingWithFinalScore(long finalScore);
		void sendScore(long score);
		void leaveGame();
		void setGamePlayDelegate(EAZGamePlayDelegate gamePlayDelegate);
	}
}
