/*
 * Starts the app. It sets up console logging, registers the SQLite-backed preferences provider and
 * logs the stored planet classifications. It then watches the journal folder and logs each batch
 * of lines that the reader reports from the newest journal. A window with one HUD button runs the
 * message loop, and every click runs the same ShowHudWindowCommand. The journal folder comes from
 * the first argument, or else from the default saved-games path under the user profile.
 */
using EDExplorationBuddy.Commands;
using EDExplorationBuddy.Models;
using EDExplorationBuddy.Service;
using EDExplorationBuddy.Stores;
using EDExplorationBuddy.ViewModels;
using log4net;
using log4net.Config;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EDExplorationBuddy
{
    public static class Program
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread]
        public static void Main(string[] args)
        {
            BasicConfigurator.Configure();

            // Preferences reads through the provider that Instance registers, so this call must
            // come before the loop below; the database file sits beside the executable.
            DbPreferencesProvider.Instance(new SQLiteStore(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EDExplorationBuddy.db")));
            foreach (var planetClassification in Preferences.PlanetClassifications)
            {
                log.Info($"Planet classification: {planetClassification.Name}");
            }

            var journalFolder = args.Length > 0
                ? args[0]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Saved Games", "Frontier Developments", "Elite Dangerous");
            // Without EnableRaisingEvents the watcher raises nothing, so EdFile would never hear
            // of changes.
            var eDFileWatcher = new EDFileWatcher(journalFolder) { EnableRaisingEvents = true };
            // Picks the .log file with the latest write time; with none, EdFile is pointed at
            // Journal.log in the folder, which may not exist yet.
            var newestJournal = new DirectoryInfo(journalFolder).GetFiles("*.log").OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            var edFile = new EdFile(eDFileWatcher, newestJournal?.FullName ?? Path.Combine(journalFolder, "Journal.log"));
            var journalReader = new JournalReader(edFile);
            // The handler gets a flag telling whether this read continues an earlier one, plus the
            // lines added since; the tests expect a first read such as "False a,b" followed by
            // "True c".
            journalReader.JournalFileUpdated += (sender, sequelRead, lastJournalAddition) =>
            {
                foreach (var line in lastJournalAddition)
                {
                    log.Info($"Journal {edFile.Name}: {line}");
                }
            };

            var showHudWindowCommand = new ShowHudWindowCommand(new HudViewModel());
            var hudButton = new Button { Text = "HUD" };
            hudButton.Click += (sender, e) => showHudWindowCommand.Execute(null);
            var mainWindow = new Form { Text = "ED Exploration Buddy" };
            mainWindow.Controls.Add(hudButton);
            // Blocks on the message loop until the main window is closed.
            Application.Run(mainWindow);
        }
    }
}
