using System;
using UnityEngine;

/// <summary>
/// Данные об одной из частей экрана загрузки
/// </summary>
[Serializable]
public class LoadscreenDoorPartData
{
    #region VARIABLES

    #region PRIVATE FIELDS

    /// <summary>
    /// Часть
    /// </summary>
    [SerializeField]
    private Transform _part;

    /// <summary>
    /// Позиция при показе
    /// </summary>
    [SerializeField]
    private Vector3 _showWp;

    /// <summary>
    /// Позиция при сокрытии
    /// </summary>
    [SerializeField]
    private Vector3 _hideWp;
    #endregion

    #endregion

    #region PROPERTIES

    /// <summary>
    /// Часть
    /// </summary>
    public Transform Part {
        // Transform that LoadscreenManager moves between the two positions below.
        get {
            return _part;
        }
    }

    /// <summary>
    /// Позиция при показе
    /// </summary>
    public Vector3 ShowWp {
        // Used as a local position: the part is moved here with DOLocalMove when the screen is
        // shown.
        get {
            return _showWp;
        }
    }

    /// <summary>
    /// Позиция при сокрытии
    /// </summary>
    public Vector3 HideWp {
        // Used as a local position: the part is moved here with DOLocalMove when the screen is
        // hidden.
        get {
            return _hideWp;
        }
    }

    #endregion
}
