/// <summary>
/// Кнопка перезагрузки текущей сцены
/// </summary>
public class LevelChangerReloadSceneButton : AbstractButton {
    
    /// <summary>
    /// Reloads whatever LevelChanger.CurrentLevel holds, so a current level must be set. Passes the
    /// same second argument as LevelChangerButton.
    /// </summary>
    protected override void ButtonAction() {
        LevelChanger.Instance.StartLoadLevel(LevelChanger.CurrentLevel.Level, true);
    }
}
