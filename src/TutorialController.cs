/*
 * Stores the tutorial phase as an int in a SerializedPrefsInt created with default 0. NextStep
 * moves one phase on and raises OnChangePhase unless already complete; SetTutorialComplete jumps
 * to complete without raising it.
 */
using System;
using UnityEngine;

public class TutorialController : SingletonMonoBehaviour<TutorialController>
{
	#region Members

	public const string TutorialPrefsName = "TUTORIAL_PHASE";
	public static event Action<Tutorial.TutorialPhase> OnChangePhase;

	private SerializedPrefsInt _phase = new SerializedPrefsInt(TutorialPrefsName, 0);

	public Tutorial.TutorialPhase CurrentPhase
	{
		get { return (Tutorial.TutorialPhase) _phase.Value;}
		private set { _phase.Value = (int) value; }
	}

	public bool IsTutorialComplete
	{
		get { return CurrentPhase == Tutorial.TutorialPhase.complete; }
	}

	#endregion Members

	#region Implementation
	
	protected override void OnAwake()
	{
	}

	public void NextStep()
	{
		if (IsTutorialComplete)
		{
			return;
		}

		// Increments the stored int, so phases follow enum value order.
		_phase.Value++;
		if (OnChangePhase != null)
			OnChangePhase(CurrentPhase);
	}

	public void SetTutorialComplete()
	{
		CurrentPhase = Tutorial.TutorialPhase.complete;
	}

	#endregion Implementation
}
