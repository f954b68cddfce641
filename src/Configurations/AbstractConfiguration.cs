/*
 * Base for configuration components, each supplying its own Load and Save.
 */
using UnityEngine;

namespace Configurations {
    public abstract class AbstractConfiguration : MonoBehaviour {
        public abstract void Load();

        public abstract void Save();
    }
}
