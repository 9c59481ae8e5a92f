/*
 * Checks the path from SQLite to Preferences. A new database reads empty, and rows inserted
 * directly come back in the inserted order both through the provider and through Preferences.
 * DbPreferencesProvider.Instance keeps returning the first provider even when it is later given
 * another store.
 */
using EDExplorationBuddy.Service;
using EDExplorationBuddy.Stores;
using Microsoft.Data.Sqlite;
using System.IO;
using System.Linq;
using Xunit;

namespace EDExplorationBuddy.Tests
{
    public class PlanetClassificationTests
    {
        [Fact]
        public void StoredNamesComeBackThroughTheOneProviderAndPreferences()
        {
            var databasePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var store = new SQLiteStore(databasePath);
            // This first read creates the file and the table, which the INSERT below needs.
            Assert.Empty(store.ReadAllPlanetClassifications());

            using (var connection = new SqliteConnection($"Data Source={databasePath}"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "INSERT INTO PlanetClassification (Name) VALUES ($first), ($second)";
                command.Parameters.AddWithValue("$first", "Earth-like world");
                command.Parameters.AddWithValue("$second", "Water world");
                command.ExecuteNonQuery();
            }

            var provider = DbPreferencesProvider.Instance(store);
            var names = new[] { "Earth-like world", "Water world" };
            Assert.Equal(names, provider.GetStoredPlanetClassifications().Select(p => p.Name));
            Assert.Equal(names, Preferences.PlanetClassifications.Select(p => p.Name));
            // The second store points at a different file, so getting the same provider back shows
            // that Instance ignores its argument once a provider exists.
            Assert.Same(provider, DbPreferencesProvider.Instance(new SQLiteStore(databasePath + ".other")));
        }
    }
}
