/*
 * Extension methods that change the alpha or the whole color of tk2d sprites and text meshes,
 * either at once or as a linear DOTween tween. With a positive time they return the running tween
 * and call the optional callback when it completes. With zero or negative time they set the color
 * immediately, return null and never call the callback.
 */
using System;
using DG.Tweening;
using UnityEngine;

public static class TK2DExtensions
{
    public static Tween SetAlpha(this tk2dBaseSprite sprite, float alpha, float time = 0, Action completeCallback = null)
    {
        if (time > 0)
        {
            // Only alpha is tweened; r, g and b are reread from the current color on each step, so
            // color changes made elsewhere during the fade are kept.
            return DOTween.To(() => sprite.color.a, newAlpha => sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, newAlpha), alpha, time).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (completeCallback != null)
                    completeCallback();
            });
        }
        else
        {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
            return null;
        }
    }

    public static Tween SetAlpha(this tk2dTextMesh textMesh, float alpha, float time = 0, Action completeCallback = null)
    {
        if (time > 0)
        {
            return DOTween.To(() => textMesh.color.a, newAlpha => textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, newAlpha), alpha, time).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (completeCallback != null)
                    completeCallback();
            });
        }
        else
        {
            textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, alpha);
            return null;
        }
    }

    public static Tween SetColor(this tk2dBaseSprite sprite, Color color, float time = 0, Action completeCallback = null)
    {
        if (time > 0)
        {
            // All four channels tween together toward the target; for example, one second from
            // white to red fades green and blue linearly while red and alpha stay at 1.
            return DOTween.To(() => sprite.color, newColor => sprite.color = newColor, color, time).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (completeCallback != null)
                    completeCallback();
            });
        }
        else
        {
            sprite.color = color;
            return null;
        }
    }

    public static Tween SetColor(this tk2dTextMesh textMesh, Color color, float time = 0, Action completeCallback = null)
    {
        if (time > 0)
        {
            return DOTween.To(() => textMesh.color, newColor => textMesh.color = newColor, color, time).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (completeCallback != null)
                    completeCallback();
            });
        }
        else
        {
            textMesh.color = color;
            return null;
        }
    }
}
