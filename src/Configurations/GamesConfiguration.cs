/*
 * Loads the games list from the GamesData resource as soon as it is constructed and exposes it,
 * along with a lookup of one game entry by its id.
 */
using System.Linq;
using UnityEngine;
using Games;

namespace Configurations {
    public class GamesConfiguration : AbstractConfiguration {
        private GamesConfigurationData _configurationData;
        
        public GamesConfiguration() {
            Load();
        }

        public GamesConfigurationData ConfigurationData {
            get { return _configurationData; }
        }

        public GamesData GetMiniGameData(GamesId id) {
            // Returns null when no entry has that id; with duplicate ids the first match in list
            // order wins.
            return _configurationData.GamesConfiguration.FirstOrDefault(a => a.GamesId == id);
        }

        public override void Load() {
            _configurationData = FileManager.LoadConfigFromResources<GamesConfigurationData>("GamesData");
        }

        public override void Save() { }
    }
}
