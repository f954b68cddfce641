using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Loading screen of door parts that slide together, followed by a centre piece and two labels. Its
/// collider is enabled for the whole time the screen is up.
/// </summary>
public class LoadscreenManager : BaseMonoBehaviour
{
    #region CONST

    /// <summary>
    /// Time reported to callers. The steps use sixths and thirds of it: 0.2 s and 0.4 s.
    /// </summary>
    private const float LoadScreenShowTime = 1.2f;
    private const float LoadScreenHideTime = 1.2f;

    #endregion

    #region VARIABLES

    #region PRIVATE FIELDS

    /// <summary>
    /// Полноэкранный элемент экрана загрузки
    /// </summary>
    [SerializeField]
    private GameObject _screen;

    /// <summary>
    /// Створки экрана загрузки
    /// </summary>
    [SerializeField]
    private List<LoadscreenDoorPartData> _doorsParts;

    /// <summary>
    /// Центр створок, относительно которых выполняется смещение створок
    /// </summary>
    [SerializeField]
    private Transform _center;

    /// <summary>
    /// Объект инфографики уровня
    /// </summary>
    [SerializeField]
    private GameObject _levelPreview;

    /// <summary>
    /// Спрайт инфографики уровня
    /// </summary>
    [SerializeField]
    private tk2dSprite _levelPreviewSprite;

    /// <summary>
    /// Верхняя картинка
    /// </summary>
    [SerializeField]
    private tk2dSprite _topLabel;

    /// <summary>
    /// Нижняя картинка
    /// </summary>
    [SerializeField]
    private tk2dSprite _bottomLabel;

    /// <summary>
    /// Коллайдер экрана загрузки
    /// </summary>
    [SerializeField]
    private Collider _collider;

    /// <summary>
    /// Флаг активности показа инфографики
    /// </summary>
    private bool _isLevelPreviewActive;
    #endregion

    #endregion

    #region METHODS

    #region PUBLIC METHODS

    /// <summary>
    /// Показать
    /// </summary>
    /// <returns></returns>
    public float Show()
    {
        // Stops a half-run Showing or Hiding so their later steps do not run. Tweens they already
        // started keep running.
        StopAllCoroutines();

        StartCoroutine(Showing());

        // Returns the constant 1.2 s. The tweens started end after 0.6 s: 0.2 s of doors, then 0.4
        // s of centre move.
        return LoadScreenShowTime;
    }

    /// <summary>
    /// Сокрытие
    /// </summary>
    /// <returns></returns>
    public float Hide()
    {
        StopAllCoroutines();

        StartCoroutine(Hiding());

        // Returns 1.2 s, while the collider goes off after 0.6 s.
        return LoadScreenHideTime;
    }

    /// <summary>
    /// Установить предпросмотр уровня
    /// </summary>
    /// <param name="levelId">id уровня</param>
    public void SetLevelPreview(LevelId levelId)
    {
        // Alpha is set with no time, so it applies at once. The sprite must exist under Preview_
        // followed by levelId formatted as text.
        _isLevelPreviewActive = true;
        _levelPreviewSprite.SetAlpha(1);
        _levelPreviewSprite.SetSprite(string.Format("Preview_{0}", levelId));
    }

    /// <summary>
    /// Скрыть предпросмотр уровня
    /// </summary>
    public void ResetLevelPreview()
    {
        _isLevelPreviewActive = false;
        _levelPreviewSprite.SetAlpha(0);
    }
    #endregion

    #region PRIVATE METHODS

    /// <summary>
    /// Корутина показа экрана загрузки
    /// </summary>
    /// <returns></returns>
    private IEnumerator Showing()
    {
        // Enabled first so the collider is active from the start of the show.
        _collider.enabled = true;

        _doorsParts.ForEach(a =>
        {
            a.Part.DOLocalMove(a.ShowWp, LoadScreenShowTime / 6);
        });

        SoundItemManager.PlaySound("sfx common loading");

        // Waits for the doors to arrive before the centre moves to local Y 0 and the labels fade
        // in.
        yield return new WaitForSeconds(LoadScreenShowTime / 6);

        _center.DOLocalMoveY(0, LoadScreenShowTime/3);
        _topLabel.SetAlpha(1, LoadScreenShowTime/6);
        _bottomLabel.SetAlpha(1, LoadScreenShowTime/6);
    }

    /// <summary>
    /// Корутина сокрытия экрана загрузки
    /// </summary>
    /// <returns></returns>
    private IEnumerator Hiding()
    {
        // Centre and labels leave first. The doors open only after the 0.4 s centre move finishes.
        _center.DOLocalMoveY(13, LoadScreenHideTime/3);
        _topLabel.SetAlpha(0, LoadScreenHideTime/6);
        _bottomLabel.SetAlpha(0, LoadScreenHideTime/6);

        yield return new WaitForSeconds(LoadScreenHideTime/3);

        _doorsParts.ForEach(a =>
        {
            a.Part.DOLocalMove(a.HideWp, LoadScreenHideTime / 6);
        });

        // The collider turns off only once the doors have reached their hide positions, 0.6 s
        // after Hide.
        yield return new WaitForSeconds(LoadScreenHideTime / 6);

        _collider.enabled = false;
    }
    #endregion

    #endregion
}
