/*
 * Shares a UTF-8 string between processes through a fixed 10240-byte memory-mapped region. On
 * Windows this is a named mapping; on Linux it is a file under /dev/shm or a fallback directory.
 * StoreDataInSharedMem zeroes the region and writes transformed bytes, ReadDataFromSharedMem reads
 * up to the first zero byte and reverses the transform, and DeleteDataFromSharedMem closes the
 * mapping and removes the Linux backing file. MapFile creates or opens the region for all three,
 * and on Linux it hooks process exit so each mapped name's file is deleted when the process ends.
 * The static writingMmf keeps the last writer mapping referenced between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Quadaria.Utilities
{
    public static class CommUtil
    {
        const string _basename = "quadaria3D";
        const int _maxSize = 1024 * 10;

        static string DefaultName() => _basename;

        public static Process LicenseServerProcess()
        {
            return null;
        }


        /// <summary>
        /// Builds the Linux backing path, and returns null on Windows, where mappings are named
        /// instead. Example: aname null with /dev/shm present gives /dev/shm/quadaria3D.shm.
        /// Without /dev/shm, /tmp/mappings is created when anew is true, or when anew is null and
        /// the directory is missing. With anew false the fallback path is returned without creating
        /// anything.
        /// </summary>
        static string InternalFilename(bool? anew = null, string aname = null)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) { return null; }
            string basename = (aname ?? DefaultName()) + ".shm";
            const string shm = "/dev/shm";
            const string fallBack = "/tmp/mappings";
            string shmdir = !Directory.Exists(shm) ?
                    (anew ?? !Directory.Exists(fallBack)) ?
                    Directory.CreateDirectory(fallBack).FullName : fallBack
                : shm;
            return Path.Combine(shmdir, basename);
        }

        /// <summary>
        /// Names that already have a ProcessExit handler, guarded by locking the set itself; a null
        /// entry stands for the default name, since OnExit passes it on to DeleteDataFromSharedMem.
        /// </summary>
        static readonly HashSet<string> _exitHandlerNames = new HashSet<string>();

        // anew == true creates a new mmf, false opens an existing one, null creates or opens
        public static MemoryMappedFile MapFile(bool? anew, string aname = null)
        {
            const int size = _maxSize;
            bool windows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            // The Windows mapping name gets a .shm suffix, so aname null maps to quadaria3D.shm;
            // the Linux branch derives its path from aname through InternalFilename instead.
            string basename = Regex.Replace(aname ?? DefaultName(), @"(?:\.shm)?$", ".shm");
            if (windows)
            {
                // CreateNew throws if a mapping of that name exists and OpenExisting throws if
                // none does; only the null case accepts both situations.
                return anew == true ? MemoryMappedFile.CreateNew(basename, size) :
                       anew == false ? MemoryMappedFile.OpenExisting(basename) :
                       MemoryMappedFile.CreateOrOpen(basename, size);
            }
            else // Linux
            {
                // Registers one exit handler per name, so the deletion runs once for each name.
                lock (_exitHandlerNames)
                {
                    if (_exitHandlerNames.Add(aname))
                    {
                        AppDomain.CurrentDomain.ProcessExit += (o, e) => OnExit(aname, o, e);
                    }
                }
                string filename = InternalFilename(anew, aname);

                // With anew null the choice depends on whether the file exists: a missing file is
                // created at 10240 bytes, and an existing one is opened at its current length.
                // FileMode.CreateNew throws when the file is already there, so anew true fails on
                // a leftover file.
                return (anew ?? !File.Exists(filename)) ?
                    MemoryMappedFile.CreateFromFile(filename, FileMode.CreateNew, null, size)
                    : MemoryMappedFile.CreateFromFile(filename, FileMode.Open);
            }

        }

        /// <summary>
        /// Calls passing a plain bool, or no argument, land here, so MapFile() opens an existing
        /// mapping; create-or-open is reachable only by passing a bool? null.
        /// </summary>
        public static MemoryMappedFile MapFile(bool anew = false, string aname = null)
        {
            var n = (bool?)anew;
            return MapFile(n, aname);
        }


        /// <summary>
        /// Holds the most recent writing mapping so it stays referenced after StoreDataInSharedMem
        /// returns; ForcedDeleteDataFromSharedMem and OnExit clear it.
        /// </summary>
        static MemoryMappedFile writingMmf;

        public static bool StoreDataInSharedMem(string content, string aName = null, int? timeout = 20, bool @throw = false)
        {
            string basename = aName ?? DefaultName();
            int tmout = timeout ?? -1;
            bool success = true;
            try
            {
                // The mapping is obtained through TaskUtil.RetryWhenException around MapFile and
                // kept in writingMmf rather than disposed; only the accessor is disposed.
                writingMmf = TaskUtil.RetryWhenException<bool?, string, MemoryMappedFile>(MapFile, null, null, basename);
                using (var accessor = writingMmf.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Write))
                {
                    byte[] cont = Encoding.UTF8.GetBytes(content);
                    var conto = StringUtil.ObfuscateString(cont, false).ToArray();
                    // Zeroing the whole region first wipes any longer earlier content, which lets
                    // ReadDataFromSharedMem stop at the first zero byte.
                    byte[] data = new byte[_maxSize];
                    accessor.WriteArray(0, data, 0, _maxSize);
                    // The count is the UTF-8 byte length, not the character count: "é" is one
                    // character but two bytes.
                    accessor.WriteArray(0, conto, 0, (int)cont.Length);
                    accessor.Flush();
                }
            }
            catch (Exception ex) when (ex.Message == "write time out")
            {
                Console.WriteLine("Write Error: {0}!!!", ex);
                success = false;
                if (@throw) { throw; }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Write Error: {0}", ex);
                success = false;
                if (@throw) { throw; }
            }

            return success;
        }

        public static bool StoreDataInSharedMem(string content, string aName, bool @throw)
            => StoreDataInSharedMem(content, aName, null, @throw);

        public static bool StoreDataInSharedMem(string content, bool @throw)
            => StoreDataInSharedMem(content, null, null, @throw);

        /// <summary>
        /// Returns null after logging on any failure. With noRetry the mapping is opened once
        /// through ExceptUtil.Nullify, and a null result is turned into an exception so it reaches
        /// the same catch; otherwise opening goes through TaskUtil.RetryWhenException. Both paths
        /// open an existing mapping only.
        /// </summary>
        public static string ReadDataFromSharedMem(string aName = null, int? timeout = 20, bool noRetry = false)
        {
            string basename = aName ?? DefaultName();
            int tmout = timeout ?? -1;
            string result = null;
            try
            {
                const int size = _maxSize / sizeof(byte);

                MemoryMappedFile mmf = null;
                try
                {
                    mmf = noRetry ?
                        ExceptUtil.Nullify<bool, string, MemoryMappedFile>(MapFile, false, basename)
                        : TaskUtil.RetryWhenException<bool, string, MemoryMappedFile>(MapFile, null, false, basename);
                    byte[] data = new byte[size];
                    if (mmf == null) { throw new Exception("shared mem access failed."); }
                    using (var accessor = mmf.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Read))
                    {
                        accessor.ReadArray(0, data, 0, size);
                        // Bytes after the first zero are dropped before the reverse transform,
                        // because the writer zero-filled everything past the content; TrimEnd then
                        // strips any trailing NUL characters left in the decoded text.
                        var conto = StringUtil.ObfuscateString(data.TakeWhile(x => x != 0), estimate: true).ToArray();
                        result = Encoding.UTF8.GetString(conto);
                        result = result.TrimEnd('\0');
                    }
                }
                finally { mmf?.Dispose(); }
            }
            catch (Exception ex)
            {
                result = null;
                Console.WriteLine("Read Error: {0}", ex);
            }

            return result;
        }

        /// <summary>
        /// Returns true only if an existing mapping could be opened; a FileNotFoundException while
        /// opening is ignored and yields false. On Windows InternalFilename returns null, so the
        /// file step below is skipped.
        /// </summary>
        public static bool DeleteDataFromSharedMem(string aName = null, int? timeout = 20)
        {
            string basename = aName ?? DefaultName();
            int tmout = timeout ?? -1;
            bool success = false;

            try
            {
                var mmf = ExceptUtil.IgnoreException(() => MapFile(false, basename), new[] { "FileNotFoundException" });
                success = mmf != null;
                if (mmf == null) { } else { mmf.Dispose(); }
                // in linux the file still resides in the file system and has to be deleted
                string filename = InternalFilename(false, aName);
                if (filename != null && File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                success = false;
                Console.WriteLine("Delete Error: {0}", ex);
            }

            return success;
        }

        /// <summary>
        /// Drops the writer reference and forces a full collection before deleting, so the mapping
        /// kept since the last StoreDataInSharedMem is no longer referenced from here when the
        /// delete runs.
        /// </summary>
        public static bool ForcedDeleteDataFromSharedMem(string aName = null, int? timeout = 20)
        {
            writingMmf = null;
            GC.Collect();
            GC.WaitForFullGCComplete();
            return DeleteDataFromSharedMem(aName, timeout);
        }

        /// <summary>
        /// Runs from the ProcessExit handler registered in MapFile, with the name that was mapped;
        /// it does the same as ForcedDeleteDataFromSharedMem but discards the result.
        /// </summary>
        public static void OnExit(string aName, object sender, EventArgs e)
        {
            writingMmf = null;
            GC.Collect();
            GC.WaitForFullGCComplete();
            DeleteDataFromSharedMem(aName);
        }
    }
}
