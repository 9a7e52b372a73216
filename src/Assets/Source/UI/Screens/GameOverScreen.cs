/*
 * Holds inspector references for the game-over screen's panel, result numbers and buttons, and
 * only checks at startup that the panel was assigned.
 */
using Assets.Source.DataControl.Profile;
using Assets.Source.Game.Race;
using Assets.Source.UI.Components;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Screens
{
    public class GameOverScreen : MonoBehaviour
    {
        #region Inspector variables

        public GameObject gameOverPanel;
        public int score;
        public int closeOvertakes;
        public int oppositeDirection;
        public int cashAmountEarned;
        public Button mainMenuButton;
        public Button garageButton;
        public Button restartButton;
        public Button doubleCashButton;

        #endregion Inspector variables

        #region Unity methods

        public void Awake()
        {
            // Logs an error rather than throwing, so a missing panel shows in the console but the
            // object keeps running.
            if (gameOverPanel == null)
                Debug.LogError("Game over panel is null");
        }



        #endregion Unity methods
    }
}
