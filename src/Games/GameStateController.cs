/*
 * Wraps a finite state machine with three registered game states. Every state change is broadcast
 * through a static event, which any listener receives whatever instance raised it.
 */
using System;
using Games.StateController;

namespace Games
{
	public sealed class GameStateController
	{
		private FiniteStateMachine<GameStateController, GameStates> _stateMachine;

		private GameState _initState = new GameState(GameStates.init);

		private GameState _playState = new GameState(GameStates.play);

		private GameState _endState = new GameState(GameStates.end);

		public static event Action<GameStates> OnChangeGameState;

		public GameStateController()
		{
			_stateMachine = new FiniteStateMachine<GameStateController, GameStates>(this);
			_stateMachine.RegisterState(_initState);
			_stateMachine.RegisterState(_playState);
			_stateMachine.RegisterState(_endState);
		}

		public GameStates GetCurrentState()
		{
			return _stateMachine.GetCurrentState();
		}

		public void ChangeGameState(GameStates gameState)
		{
			// The event fires after the machine's ChangeState call, with the requested state.
			_stateMachine.ChangeState(gameState);
			if (GameStateController.OnChangeGameState != null)
			{
				GameStateController.OnChangeGameState(gameState);
			}
		}
	}
}
