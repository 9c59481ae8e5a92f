/*
 * Reads planet classification names from a SQLite file at a given path, opening a fresh connection
 * on every call. Reading also creates the table when it is missing, so a brand-new database yields
 * an empty list rather than an error.
 */
using System.Collections.Generic;
using EDExplorationBuddy.Models;
using Microsoft.Data.Sqlite;

namespace EDExplorationBuddy.Stores
{
    public class SQLiteStore
    {
        private readonly string _connectionString;

        public SQLiteStore(string databasePath)
        {
            // In Microsoft.Data.Sqlite the default mode is ReadWriteCreate, so opening a path with
            // no file behind it creates the database.
            _connectionString = $"Data Source={databasePath}";
        }

        /// <summary>
        /// Creates the PlanetClassification table when it is missing.
        /// </summary>
        public List<PlanetClassification> ReadAllPlanetClassifications()
        {
            var planetClassifications = new List<PlanetClassification>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // Both statements run from one command, and the reader yields only the SELECT
                // rows; with no ORDER BY, rows come back in SQLite's order.
                command.CommandText = "CREATE TABLE IF NOT EXISTS PlanetClassification (Name TEXT); SELECT Name FROM PlanetClassification";

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 0 is Name, the only column selected.
                        planetClassifications.Add(new PlanetClassification { Name = reader.GetString(0) });
                    }
                }
            }

            return planetClassifications;
        }
    }
}
