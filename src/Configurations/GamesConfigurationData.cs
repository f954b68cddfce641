/*
 * Holds the list of game entries, starting empty until deserialization fills it.
 */
using System.Collections.Generic;
using Games;

namespace Configurations {
    public sealed class GamesConfigurationData {
        public List<GamesData> GamesConfiguration;

        public GamesConfigurationData() {
            GamesConfiguration = new List<GamesData>();
        }
    }
}
