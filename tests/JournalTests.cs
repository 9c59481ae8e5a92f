/*
 * Exercises EdFile and JournalReader against a fresh temp folder. The first test checks that
 * EdFile ignores other files and other journals, and folds a burst of appends to its own journal
 * into one EdFileChanged event. It also checks that EdFile switches Path to a newly created
 * journal and raises at once. The second test checks that JournalReader first reports every line
 * so far with the sequel flag false, then only the appended lines, and starts over on a new
 * journal.
 */
using EDExplorationBuddy.Models;
using EDExplorationBuddy.Service;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace EDExplorationBuddy.Tests
{
    public class JournalTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own random
        /// folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        [Fact]
        public async Task EdFileRaisesOnceAfterABurstAndAtOnceForANewJournal()
        {
            var journal = Path.Combine(folder, "Journal.01.log");
            // A journal other than the watched one: appends to it must not raise, unlike the
            // creation of Journal.02 later.
            var otherJournal = Path.Combine(folder, "Journal.00.log");
            File.WriteAllText(journal, "");
            File.WriteAllText(otherJournal, "");
            var raised = 0;
            using (var eDFileWatcher = new EDFileWatcher(folder) { EnableRaisingEvents = true })
            {
                var edFile = new EdFile(eDFileWatcher, journal);
                // Interlocked is used because FileSystemWatcher raises its events on thread-pool
                // threads.
                edFile.EdFileChanged += (sender, e) => Interlocked.Increment(ref raised);

                File.AppendAllText(otherJournal, "line\n");
                File.WriteAllText(Path.Combine(folder, "notes.txt"), "line\n");
                await Task.Delay(600);
                Assert.Equal(0, raised);
                // Five appends 30 ms apart form one burst, which the test expects to produce a
                // single event after the 600 ms wait.
                for (var i = 0; i < 5; i++)
                {
                    File.AppendAllText(journal, "line\n");
                    await Task.Delay(30);
                }
                await Task.Delay(600);
                Assert.Equal(1, raised);
                Assert.Equal(journal, edFile.Path);

                var nextJournal = Path.Combine(folder, "Journal.02.log");
                // Creating the next journal must switch edFile.Path and raise within 100 ms,
                // without the wait that a burst gets.
                File.Create(nextJournal).Dispose();
                await Task.Delay(100);
                Assert.Equal(2, raised);
                Assert.Equal(nextJournal, edFile.Path);
            }
        }

        [Fact]
        public async Task JournalReaderReadsTheFileThenWhatItGainedThenANewJournal()
        {
            var journal = Path.Combine(folder, "Journal.01.log");
            File.WriteAllText(journal, "a\n");
            var reads = new List<string>();
            using (var eDFileWatcher = new EDFileWatcher(folder) { EnableRaisingEvents = true })
            {
                var journalReader = new JournalReader(new EdFile(eDFileWatcher, journal));
                // Each report is recorded as the sequel flag followed by the comma-joined lines,
                // for example "True c".
                journalReader.JournalFileUpdated += (sender, sequelRead, lastJournalAddition) => reads.Add($"{sequelRead} {string.Join(",", lastJournalAddition)}");

                File.AppendAllText(journal, "b\n");
                await Task.Delay(600);
                File.AppendAllText(journal, "c\n");
                await Task.Delay(600);
                // Moved in whole, so the new journal holds its line when it is created.
                var nextJournal = Path.GetTempFileName();
                File.WriteAllText(nextJournal, "d\n");
                File.Move(nextJournal, Path.Combine(folder, "Journal.02.log"));
                await Task.Delay(600);
                // Line a existed at construction and b was appended before the first report, so
                // both arrive in the non-sequel read; c arrives as a sequel; the new journal
                // starts over with False.
                Assert.Equal(new[] { "False a,b", "True c", "False d" }, reads);
            }
        }
    }
}
