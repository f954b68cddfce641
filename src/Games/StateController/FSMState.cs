namespace Games.StateController
{
	/// <summary>
	/// One state of a FiniteStateMachine, known by its StateID.
	/// </summary>
	public abstract class FSMState<TOwner, TStateId>
	{
		public abstract TStateId StateID { get; }

		public abstract void Enter();

		public abstract void Execute();

		public abstract void Exit();
	}
}
