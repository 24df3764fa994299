// Stand-in for the unrar library wrapper (outside code): extracts a RAR archive into a folder
// through the SharpCompress package. Only the members that DecompressForm calls.
using System;
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Common;

namespace IxlaDex
{
    public class NewFileEventArgs : EventArgs
    {
        public string FileName;
        public NewFileEventArgs(string fileName) { FileName = fileName; }
    }

    public class ExtractionProgressEventArgs : EventArgs
    {
        public double PercentComplete;
        public ExtractionProgressEventArgs(double percent) { PercentComplete = percent; }
    }

    public class MissingVolumeEventArgs : EventArgs { }
    public class PasswordRequiredEventArgs : EventArgs { }
    public class DataAvailableEventArgs : EventArgs { }
    public class NewVolumeEventArgs : EventArgs { }

    public class Unrar
    {
        public event NewFileHandler NewFile;
        public event ExtractionProgressHandler ExtractionProgress;

        public string DestinationPath = "";

        /// <summary>Extracts every entry of the archive; throws when the archive cannot be read.</summary>
        public void Extract(string rarFile)
        {
            using (RarArchive archive = RarArchive.Open(rarFile))
            {
                long total = 0, done = 0;
                foreach (RarArchiveEntry entry in archive.Entries)
                    total += entry.Size;
                foreach (RarArchiveEntry entry in archive.Entries)
                {
                    if (NewFile != null) NewFile(this, new NewFileEventArgs(entry.Key));
                    if (entry.IsDirectory)
                        Directory.CreateDirectory(Path.Combine(DestinationPath, entry.Key.Replace('\\', '/')));
                    else
                        entry.WriteToDirectory(DestinationPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                    done += entry.Size;
                    if (ExtractionProgress != null)
                        ExtractionProgress(this, new ExtractionProgressEventArgs(total == 0 ? 100 : done * 100.0 / total));
                }
            }
        }
    }
}
