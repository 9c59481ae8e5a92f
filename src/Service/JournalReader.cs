using EDExplorationBuddy.Models;
using System.Collections.Generic;
using System.IO;

namespace EDExplorationBuddy.Service
{
    /// <summary>
    /// Reads what the journal followed by an EdFile gained since the last read, each time the
    /// EdFile raises EdFileChanged.
    /// </summary>
    public class JournalReader
    {
        private readonly EdFile _edFile;
        private string readPath;
        private long readPosition;

        public event JournalFileUpdatedEventHandler JournalFileUpdated;

        public JournalReader(EdFile edFile)
        {
            _edFile = edFile;
            _edFile.EdFileChanged += EdFile_EdFileChanged;
        }

        private void EdFile_EdFileChanged(object sender, FileSystemEventArgs e)
        {
            var sequelRead = readPath == _edFile.Path;
            if (!sequelRead)
            {
                readPath = _edFile.Path;
                readPosition = 0;
            }

            var lines = new List<string>();
            // The game keeps the journal open for writing.
            using (var stream = new FileStream(readPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(readPosition, SeekOrigin.Begin);
                var reader = new StreamReader(stream);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                }

                readPosition = stream.Position;
            }

            JournalFileUpdated?.Invoke(this, sequelRead, lines);
        }
    }
}
