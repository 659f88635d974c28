// Stands in for ZipStorer (System.IO.Compression.ZipStorer), the small outside zip reader that
// FileIO.unzip uses: Open, ReadCentralDir, ZipFileEntry, ExtractFile and Close. It hands the work on
// to the framework's System.IO.Compression.ZipArchive.
using System.Collections.Generic;

namespace System.IO.Compression
{
    public class ZipStorer
    {
        /// <summary>
        /// One entry of the archive's central directory.
        /// </summary>
        public class ZipFileEntry
        {
            public string FilenameInZip;
            internal ZipArchiveEntry Entry;
        }

        private FileStream stream;
        private ZipArchive archive;

        /// <summary>
        /// Opens an existing archive for reading (FileIO.unzip only reads). A file that is not a zip
        /// archive throws InvalidDataException.
        /// </summary>
        public static ZipStorer Open(string filename, FileAccess access)
        {
            ZipStorer zip = new ZipStorer();
            zip.stream = new FileStream(filename, FileMode.Open, access);
            try
            {
                zip.archive = new ZipArchive(zip.stream, ZipArchiveMode.Read);
            }
            catch
            {
                zip.stream.Dispose();
                throw;
            }
            return zip;
        }

        /// <summary>
        /// The entries of the archive, folders excluded, in the order of its central directory.
        /// </summary>
        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> dir = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry e in archive.Entries)
            {
                if (e.FullName.EndsWith("/") || e.FullName.EndsWith("\\")) continue;
                dir.Add(new ZipFileEntry { FilenameInZip = e.FullName, Entry = e });
            }
            return dir;
        }

        /// <summary>
        /// Writes the uncompressed content of an entry to a file, replacing it if it exists.
        /// </summary>
        public bool ExtractFile(ZipFileEntry entry, string filename)
        {
            string folder = Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder)) Directory.CreateDirectory(folder);
            using (Stream input = entry.Entry.Open())
            using (FileStream output = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                input.CopyTo(output);
            }
            File.SetLastWriteTime(filename, entry.Entry.LastWriteTime.DateTime);
            return true;
        }

        public void Close()
        {
            if (archive != null) archive.Dispose();
            if (stream != null) stream.Dispose();
            archive = null;
            stream = null;
        }
    }
}
