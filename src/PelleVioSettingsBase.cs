/*
 * Serialized settings asset that PelleVio reads through Instance: the debug flag, checked on every
 * Log call, and the environment, sent once at startup.
 */
using UnityEngine;

namespace FenmeFen
{
    public class PelleVioSettingsBase : SingletonScriptableObject<PelleVioSettingsBase>
    {
        [SerializeField]
        bool DEBUG_MODE = true;

        [SerializeField]
        private PelleVioEnvironment environment;

        public PelleVioEnvironment GetEnvironment()
        {
            return environment;
        }

        public bool GetDebugMode()
        {
            return DEBUG_MODE;
        }
    }
}
