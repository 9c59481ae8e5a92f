/*
 * Declares the handler signature for journal file update notifications.
 */
using System.Collections.Generic;

namespace EDExplorationBuddy
{
    public delegate void JournalFileUpdatedEventHandler(object sender, bool sequelRead, IEnumerable<string> lastJournalAddition);
}
