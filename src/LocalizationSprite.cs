/*
 * Reads a sprite name from localization by _key at Start and sets it on each tk2dSprite in
 * _sprites, so each language can show different art.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationSprite : BaseMonoBehaviour
{
    [SerializeField]
    protected string _key;

    [SerializeField]
    protected List<tk2dSprite> _sprites = new List<tk2dSprite>();

    protected override void Start()
    {
        SetSprite();
    }

    protected virtual void SetSprite()
    {
        var spriteName = SmartLocalization.LanguageManager.Instance.GetTextValue(_key);
        _sprites.ForEach(a => a.SetSprite(spriteName));
    }
}
