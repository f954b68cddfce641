/*
 * A state that carries only its GameStates id and has empty Enter, Execute and Exit. Game
 * reactions run through GameStateController's event instead.
 */
namespace Games.StateController
{
	public sealed class GameState : FSMState<GameStateController, GameStates>
	{
		public override GameStates StateID => _state;

		private GameStates _state;

		public GameState(GameStates state)
		{
			_state = state;
		}

		public override void Enter()
		{
		}

		public override void Execute()
		{
		}

		public override void Exit()
		{
		}
	}
}
