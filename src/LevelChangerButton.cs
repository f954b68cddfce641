/*
 * Starts loading the configured level when the button action fires; LoadLevel is virtual, so a
 * subclass can change what gets loaded.
 */
using LevelChangerFramework;

public class LevelChangerButton : AbstractButton {
    
    #region VARIABLES

    #region PRIVATE FIELDS

    [UnityEngine.SerializeField]
    private LevelId _levelId;

    #endregion 

    #endregion

    #region METHODS

    protected override void ButtonAction() {
        LoadLevel();
    }

    protected virtual void LoadLevel() {
        LevelChanger.Instance.StartLoadLevel(_levelId, true);
    }

    #endregion
}
