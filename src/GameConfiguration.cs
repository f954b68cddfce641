/*
 * Builds the games configuration synchronously on wake, then sets IsLoaded and raises
 * OnLoadComplete; listeners that subscribe later can check IsLoaded instead of waiting for the
 * event.
 */
using System;
using Configurations;

using UnityEngine;

public sealed class GameConfiguration : SingletonMonoBehaviour<GameConfiguration> {
    public static event Action OnLoadComplete;

    public bool IsLoaded { get; private set; }
    public GamesConfiguration GamesConfiguration { get; private set; }

    protected override void OnAwake() {
        GamesConfiguration = new GamesConfiguration();

        RaiseOnLoadComplete();
    }

    private void RaiseOnLoadComplete() {
        IsLoaded = true;

        if (OnLoadComplete != null) {
            OnLoadComplete();
        }
    }
}
