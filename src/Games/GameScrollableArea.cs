/*
 * Allows scrolling only while the game is in the play state, and listens for game state changes
 * only while the area is enabled.
 */
namespace Games {
    public class GameScrollableArea : ScrollableArea {
        
        #region TK2D

        protected override void OnEnable() {
            GameStateController.OnChangeGameState += ChangeGameState;
        }

        protected override void OnDisable() {
            GameStateController.OnChangeGameState -= ChangeGameState;
        }

        protected override void Awake() {
            base.Awake();
            // Stays inactive until the first game state change arrives.
            IsActive = false;
        }

        #endregion

        #region METHODS

        private void ChangeGameState(GameStates state) {
            switch (state) {
                case GameStates.play:
                    IsActive = true;
                    break;
                // Any state other than play turns scrolling off.
                default:
                    IsActive = false;
                    break;
            }
        }

        #endregion
    }
}
