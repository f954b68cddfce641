/*
 * Sets up the Flappy game and waits for the first input. On init it applies the configured gravity
 * and initialises the player and spawner; then Space or a touch moves the state from init to play.
 */
using UnityEngine;

namespace Games.Flappy
{
	public sealed class FlappyGameController : AbstractGameController<FlappyGameController, FlappyConfigs>
	{
		[SerializeField]
		private FlappyPlayerController _playerController;
		
        [SerializeField]
        private FlappySpawner _spawnerController;
		
		protected override FlappyConfigs LoadMiniGameConfig()
		{
			return FileManager.LoadConfigFromResources<FlappyConfigs>("Games/GameFlappyConfig");
		}

		protected override void OnInitGame()
		{
			Physics.gravity = new Vector3(Physics.gravity.x, Configs.PlayerConfig.GravityY, Physics.gravity.z);

            _playerController.Init();
            _spawnerController.Init();
		}

		protected override void Start()
        {
            // Only enters the init state, so play waits for input instead of starting at once.
            StateController.ChangeGameState(GameStates.init);
        }
        
		protected override void Update() 
		{
			base.Update();
			
			WaitForGameStart();
		}

		private void WaitForGameStart()
		{
			// Checked every frame, and a touch that is still held counts too, but only the init
			// state reacts, so later input does nothing here.
			if(Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0)
			{
				if(GameState == GameStates.init)
				{
                    StateController.ChangeGameState(GameStates.play);
				}
			}
		}
	}
}
