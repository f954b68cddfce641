using System.Collections.Generic;

namespace Games.StateController
{
	/// <summary>
	/// Keeps registered states by id; a change exits the current state and enters the new one.
	/// Before the first change the current id is default(TStateId).
	/// </summary>
	public sealed class FiniteStateMachine<TOwner, TStateId>
	{
		private readonly Dictionary<TStateId, FSMState<TOwner, TStateId>> _states = new Dictionary<TStateId, FSMState<TOwner, TStateId>>();
		private FSMState<TOwner, TStateId> _current;

		/// <summary>
		/// The owner only types the machine; the states here need no reference to it.
		/// </summary>
		public FiniteStateMachine(TOwner owner)
		{
		}

		public void RegisterState(FSMState<TOwner, TStateId> state)
		{
			_states[state.StateID] = state;
		}

		public TStateId GetCurrentState()
		{
			return _current == null ? default(TStateId) : _current.StateID;
		}

		public void ChangeState(TStateId id)
		{
			if (_current != null)
			{
				_current.Exit();
			}

			_current = _states[id];
			_current.Enter();
		}
	}
}
