/*
 * An empty serializable type that fills the config type slot of VitaminGameController.
 */
namespace Games.Vitamin
{
    using System;
    using UnityEngine;

    [Serializable]
    public class VitaminConfigs
    {
    }
}
