/*
 * Implements a fallen log on the train track that breaks its path part while shown and blocks the
 * track until repaired. Input starts disabled; Activate plays the cow and hint sounds once and
 * enables clicks, and a click invokes OnLogClick, which TrainGameController uses to hand the log
 * to the gyro controller. Repair fixes the path part, hides the log and reports the repair to
 * TrainGameController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.Train
{
    public class RailRoadLog : MonoBehaviour
    {
        [SerializeField] private TrainPathPart pathPart;
        [SerializeField] private Transform catchPoint;
        [SerializeField] private tk2dUIItem uiItem;
        [SerializeField] private BoxCollider boxCollider;

        public Transform CatchPoint
        {
            get { return catchPoint; }
        }

        /// <summary>
        /// TrainGameController adds and removes ActivateGyro here.
        /// </summary>
        public Action OnLogClick;
        public bool IsActivated = false;

        private void Start()
        {
            // The log cannot be clicked until Activate is called.
            Deactivate();
        }

        public void Activate()
        {
            // The flag keeps the sounds and input from being enabled a second time.
            if (!IsActivated)
            {
                SoundItemManager.PlaySound("game train cow");
                SoundItemManager.PlayLocalizedSound(new List<string>()
                {
                    "Audio.Games.Train.Quadro1",
                    "Audio.Games.Train.Quadro2"
                }.GetRandomItem());
                uiItem.enabled = true;
                boxCollider.enabled = true;
                IsActivated = true;
            }
        }

        public void Deactivate()
        {
            uiItem.enabled = false;
            boxCollider.enabled = false;
        }

        void Click()
        {
            if (OnLogClick != null)
                OnLogClick();
        }

        public void Broke()
        {
            pathPart.Broke();
            gameObject.SetActive(true);
        }

        public void Repair(bool initRepair)
        {
            pathPart.Fix();
            gameObject.SetActive(false);
            // Praise is shown only for repairs made during play; initRepair is true for logs
            // cleared while the game is set up.
            SceneController<TrainGameController>.Instance.OnSomeRepair(!initRepair);
        }
    }
}
