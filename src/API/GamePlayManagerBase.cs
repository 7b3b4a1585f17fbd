/*
 * Base for game-play managers: subclasses implement the four play calls, while the base stores the
 * delegate that PelleVio later fetches to pass play events back.
 */
namespace FenmeFen.API
{
    public abstract class GamePlayManagerBase : IGamePlayManagerExtended, IEAZGamePlayManager
    {
        /// <summary>
        /// Null until setGamePlayDelegate runs; the base only stores it and hands it back through
        /// getGamePlayDelegate.
        /// </summary>
        private EAZGamePlayDelegate gamePlayDelegate;

        #region IEAZGamePlayManager
        public abstract void didStartPlaying();

        public abstract void finishPlayingWithFinalScore(long finalScore);

        public abstract void leaveGame();

        public abstract void sendScore(long score);
        #endregion

        #region IGamePlayManagerExtended
        public void setGamePlayDelegate(EAZGamePlayDelegate gamePlayDelegate)
        {
            this.gamePlayDelegate = gamePlayDelegate;
        }

        public EAZGamePlayDelegate getGamePlayDelegate()
        {
            return gamePlayDelegate;
        }
        #endregion
    }
}
