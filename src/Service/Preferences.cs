/*
 * Static gateway to stored preferences. The provider passed to RegisterDbPreferencesProvider is
 * kept in one field, and each read of PlanetClassifications asks it anew, so registration must
 * come first.
 */
using System.Collections.Generic;
using EDExplorationBuddy.Models;

namespace EDExplorationBuddy.Service
{
    public static class Preferences
    {
        private static DbPreferencesProvider dbPreferencesProvider;

        public static List<PlanetClassification> PlanetClassifications { get => dbPreferencesProvider.GetStoredPlanetClassifications(); }

        public static void RegisterDbPreferencesProvider(DbPreferencesProvider provider)
        {
            dbPreferencesProvider = provider;
        }
    }
}
