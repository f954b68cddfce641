/*
 * Finds the tutorial step whose phase range holds the controller's current phase and runs the
 * action the subclass maps to it. With no steps, no matching step or no mapped action, nothing
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Tutorial
{
    public abstract class TutorialCommonSceneManager : TutorialAbstractSceneManager
    {
        protected TutorialStepData _currentStepData;

        protected abstract Dictionary<TutorialStepData, Action> GetActions();

        [SerializeField] protected List<TutorialStepData> _tutorialSteps = new List<TutorialStepData>();
        protected Dictionary<TutorialStepData, Action> _actions = new Dictionary<TutorialStepData, Action>();

        #region Implementation

        protected override void InitTutorial()
        {
            if (_tutorialSteps.Count == 0)
            {
                return;
            }

            // Keys are step instances compared by reference, so only the objects in _tutorialSteps
            // match.
            _actions = GetActions();

            RefreshCurrentStep();
            if (_currentStepData == null)
            {
                return;
            }

            Action action;
            if (_currentStepData != null && _actions.TryGetValue(_currentStepData, out action))
            {
                action();
            }
        }
 
        protected void RefreshCurrentStep()
        {
            // First match in list order wins; e.g. steps 2 to 4 and 4 to 6 at phase 4 pick the
            // first.
            _currentStepData = _tutorialSteps.
                FirstOrDefault(
                    a => a.StartPhase <= SingletonMonoBehaviour<TutorialController>.Instance.CurrentPhase &&
                         a.EndPhase >= SingletonMonoBehaviour<TutorialController>.Instance.CurrentPhase
                );
        }

        #endregion Implementation
    }
}
