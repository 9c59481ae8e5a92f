/*
 * A FileSystemWatcher rooted at the journal folder, adding nothing beyond the base constructor.
 */
using System.IO;

namespace EDExplorationBuddy.Service
{
    public class EDFileWatcher : FileSystemWatcher
    {
        public EDFileWatcher(string journalFolder) : base(journalFolder)
        {
        }
    }
}
