/*
 * Holds no settings; the train game's config loader returns null for this type.
 */
using UnityEngine;


namespace Games.Train
{
    public sealed class TrainConfig
    {
    }
}
