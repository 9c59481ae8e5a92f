/*
 * Turns the watcher's bursts of change notifications for one file into a single EdFileChanged
 * event. Each Changed notification for the current path stamps lastEvent with UTC ticks and starts
 * a 170 ms delay. Only the delay whose stamp is still the latest when it ends raises the event. A
 * Created notification for a file with the same extension moves the object onto that path and
 * raises the event at once.
 */
using EDExplorationBuddy.Service;
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace EDExplorationBuddy.Models
{
    public class EdFile
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string path;
        private long lastEvent;

        public string Path { get => path; }
        public string Name { get => System.IO.Path.GetFileName(this.path); }
        public string Extension { get => System.IO.Path.GetExtension(this.path); }
        public event FileSystemEventHandler EdFileChanged;

        public EdFile(EDFileWatcher eDFileWatcher, string FilePath)
        {
            path = FilePath;
            eDFileWatcher.Created += EDFileWatcher_Created;
            eDFileWatcher.Changed += eDFileWatcher_Changed;
        }

        private void eDFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (e.ChangeType != WatcherChangeTypes.Changed) return;

            // check for other events, if no other events occured
            var eventTime = DateTime.UtcNow.Ticks;
            // A notification arriving in the same tick as the previous one starts no new timer.
            if (e.FullPath == path && lastEvent != eventTime)
            {
                log.Debug($"ED File {Name} new event time: {eventTime}");
                lastEvent = eventTime;
                // The call is not awaited, so the handler returns while the delay runs. Any later
                // notification overwrites lastEvent and voids this timer.
                startTimer(eventTime, e);
            }
        }

        private void EDFileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if (e.ChangeType != WatcherChangeTypes.Created) return;

            if (System.IO.Path.GetExtension(e.FullPath) == this.Extension)
            {
                log.Debug("File " + e.Name + " created");
                // Switching path here lets later Changed notifications for the new file pass the
                // path check.
                this.path = e.FullPath;
                this.EdFileChanged?.Invoke(this, e);
            }
        }

        // the marked journal file get a LOT of events from the OS while the game is running
        // so we gonna wait a few 100ms. If we don't have another event in this time, we gonna
        // raise our own EdFileChanged event.
        private async Task startTimer(long eventTime, FileSystemEventArgs e)
        {
            log.Debug($"Starting event timer for {Name}, event time: {eventTime}");
            await Task.Delay(eventTimer);
            log.Debug($"Stopping event timer for {Name}, event time: {eventTime}");

            // Example: notifications come at t1 and t2, 50 ms apart. When t1's timer wakes,
            // lastEvent is t2, so it stays silent; t2's timer then raises the event.
            if (lastEvent == eventTime)
            {
                log.Debug($"No new event for {Name}, event time: {eventTime} since {eventTimer}ms, raising file change event");
                EdFileChanged?.Invoke(this, e);
            }
            else
            {
                log.Debug($"New event for {Name}, event time: {eventTime} during time of {eventTimer}ms, NOT raising file change event");
            }
        }
        /// <summary>
        /// This quiet period, in milliseconds, is shared by every instance.
        /// </summary>
        private static int eventTimer = 170;

    }
}
