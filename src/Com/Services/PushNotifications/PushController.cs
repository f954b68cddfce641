/*
 * Singleton that, once the player has won at least one game, routes push calls to an Android
 * service; when the app pauses it schedules four localized reminders at 1, 3, 7 and 14 days, and
 * when it resumes it cancels them. Until Create succeeds, _behavior stays null and every push call
 * returns without effect.
 */
using System;
using System.Collections.Generic;
using SA.Common.Pattern;
using SmartLocalization;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Com.Services.PushNotifications
{
    public class PushController : SingletonMonoBehaviour<PushController>, IPushService
    {
        private IPushService _behavior;
        private bool IsInitiated;
        /// <summary>
        /// True only after GamesDataController reports one or more won games.
        /// </summary>
        private bool IsAvailibale
        {
            get { return SingletonMonoBehaviour<Games.GamesDataController>.Instance.WinGamesCount > 0; }
        }

        protected override void Awake()
        {
            base.Awake();
            
            Create();
        }

        /// <summary>
        /// Public so it can be called again later, for example after a first win; IsInitiated keeps
        /// the service from being built twice.
        /// </summary>
        public void Create()
        {
            if (!IsInitiated && IsAvailibale)
            {
                IsInitiated = true;
                _behavior = new Custom.AndroidPushService();
                // Clears notifications left from an earlier session as soon as the service exists.
                CancelAllLocalNotifications();
            }
        }

        public void CreateLocalPush(string title, string body, DateTime fireTime)
        {
            if (_behavior == null) return;
            
            _behavior.CreateLocalPush(title, body, fireTime);
        }

        public void CancelAllLocalNotifications()
        {
            if (_behavior == null) return;
            
            _behavior.CancelAllLocalNotifications();
        }

        protected override void OnApplicationPause(bool isPaused)
        {
            if (isPaused)
            {
                CreatePushes();
            }
            else
            {
                CancelAllLocalNotifications();
            }
        }

        private void CreatePushes()
        {
            var title = LanguageManager.Instance.GetTextValue("Feedback.AppName");
            // Each reminder picks one of two text variants at random, so the four bodies can
            // differ between pauses.
            var body = GetPushBody(new List<string>() {"Service.Push.Day01_var1", "Service.Push.Day01_var2"}.GetRandomItem());
            CreateLocalPush(title, body, DateTime.Now.AddDays(1));
            
            body = GetPushBody(new List<string>() {"Service.Push.Day03_var1", "Service.Push.Day03_var2"}.GetRandomItem());
            CreateLocalPush(title, body, DateTime.Now.AddDays(3));
            
            body = GetPushBody(new List<string>() {"Service.Push.Day07_var1", "Service.Push.Day07_var2"}.GetRandomItem());
            CreateLocalPush(title, body, DateTime.Now.AddDays(7));
            
            body = GetPushBody(new List<string>() {"Service.Push.Day14_var1", "Service.Push.Day14_var2"}.GetRandomItem());
            CreateLocalPush(title, body, DateTime.Now.AddDays(14));
        }

        private string GetPushBody(string key)
        {
            return LanguageManager.Instance.GetTextValue(key);
        }
    }
}
