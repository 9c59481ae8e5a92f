/*
 * Lazily builds one shared provider that reads planet classifications from the SQLite store once,
 * during construction, and then serves that cached list. The provider registers itself with
 * Preferences as its constructor's last step.
 */
using System.Collections.Generic;
using EDExplorationBuddy.Models;
using EDExplorationBuddy.Stores;

namespace EDExplorationBuddy.Service
{
    public class DbPreferencesProvider
    {
        private static DbPreferencesProvider instance;
        private readonly SQLiteStore _store;

        private List<PlanetClassification> planetClassifications;

        private DbPreferencesProvider(SQLiteStore store)
        {
            _store = store;
            planetClassifications = _store.ReadAllPlanetClassifications();

            // A null read becomes an empty list, so the getter never returns null.
            if (planetClassifications == null)
            {
                planetClassifications = new List<PlanetClassification>();
            }

            Preferences.RegisterDbPreferencesProvider(this);
        }


        /// <summary>
        /// Get the unique instance of this class.
        ///
        /// First call of this method will construct and initialize the unique instance.
        /// </summary>
        public static DbPreferencesProvider Instance(SQLiteStore store)
        {
            // The store argument matters only on the first call; later calls ignore it and return
            // the existing instance.
            if (instance == null)
            {
                instance = new DbPreferencesProvider(store);
            }

            return instance;
        }

        public List<PlanetClassification> GetStoredPlanetClassifications()
        {
            return planetClassifications;
        }
    }
}
