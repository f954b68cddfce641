/*
 * An empty serializable settings class for the WreckingTap game.
 */
using Newtonsoft.Json;

namespace Games.WreckingTap
{
    [System.Serializable]
    public sealed class WreckingTapConfig
    {
    }
}
