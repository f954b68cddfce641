using System;
using UnityEngine;

/// <summary>
/// Кнопка в стандарте тектуры
/// </summary>
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(tk2dUIItem))]
public abstract class AbstractButton : AbstractToucheObject
{
    /// <summary>
    /// A press calls ButtonPressed and a click calls ButtonAction. A release without a click does
    /// nothing.
    /// </summary>
    protected override void Presed()
    {
        ButtonPressed();
    }

    protected override void Action()
    {
        ButtonAction();
    }

    protected override void Released()
    {

    }
        
    /// <summary>
    /// Срабатывает при нажатии
    /// </summary>
    protected virtual void ButtonPressed()
    {

    }
    
    /// <summary>
    /// Срабатывает при отжатии
    /// </summary>
    protected virtual void ButtonAction()
    {

    }
}
