/*
 * Packs the files under a folder into one archive and unpacks such an archive into a folder.
 * CompressFolder writes a one-byte length and the ASCII version string uncompressed.
 * CompressPathToStream then appends a single deflate stream holding one record per file: a
 * one-byte path length, the ASCII relative path, a 64-bit file length written by ByteShift, and
 * the file bytes. DecompressFile reads those records back in the same order, checks each path
 * stays inside the output folder and has WriteFileToPath copy exactly the recorded length, so the
 * next record lines up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using Trident;

namespace NnmMessaging.Compression
{
    /* 
     * M-T        : NmDeflateCompressor
     * Concerns   : Compresses the folder containing the Codeplug and the NM_Launch.exe and also de-compresses the same.
     * M-D        : NOTUSED
     * Notes      : Exceptions during decompression are caught and DecompressFile returns true on success.
     * MA CPP
     */
    public class NmDeflateCompressor
    {
        #region public properties
        /// <summary>
        /// The file name, without folder, of the last .exe entry DecompressFile met; a later .exe
        /// entry overwrites it, and it is not reset when an archive has none.
        /// </summary>
        public string NmExeDecompressFileName
        {
            get;
            set;
        }
        #endregion
        #region public methods
        public void CompressFolder(string version, string folderToCompress, string outputPath)
        {
            if (Directory.Exists(folderToCompress))
            {
                using (FileStream targetStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                {
                    byte[] versionBuf = Encoding.ASCII.GetBytes(version);

                    // The length fits in one byte so DecompressFile can read it back with a single
                    // ReadByte before the compressed data starts.
                    targetStream.WriteByte((byte)versionBuf.Length);
                    targetStream.Write(versionBuf, 0, versionBuf.Length);

                    CompressPathToStream(folderToCompress, targetStream);
                }
            }
        }

        /// <summary>
        /// Returns false without touching the output folder when inputPath does not exist;
        /// otherwise it returns what the stream overload returns.
        /// </summary>
        public bool DecompressFile(string inputPath, string outputFolder)
        {
            bool ret = false;
            if (File.Exists(inputPath))
            {
                using (FileStream sourceStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read))
                {
                    ret = DecompressFile(sourceStream, outputFolder);
                }
            }
            return ret;
        }

        public bool DecompressFile(Stream inputStream, string outputFolder)
        {
            bool ret = true;

            try
            {
                // Steps past the uncompressed version header so that the DeflateStream below
                // starts on the first compressed byte.
                int versionLen = inputStream.ReadByte();
                byte[] versionBuf = new byte[versionLen];
                inputStream.Read(versionBuf, 0, versionLen);

                // leaveOpen is true, so disposing the DeflateStream leaves the caller's stream
                // open for its owner to close.
                using (DeflateStream uncompressedStream = new DeflateStream(inputStream, CompressionMode.Decompress, true))
                {
                    int fileNameLen = -1;
                    // ReadByte returns -1 when the decompressed data ends, which is the normal way
                    // out of the loop; each pass handles one record.
                    while ((fileNameLen = uncompressedStream.ReadByte()) > -1)
                    {
                        byte[] fileNameBuf = new byte[fileNameLen];
                        uncompressedStream.Read(fileNameBuf, 0, fileNameLen);
                        string fileName = Encoding.ASCII.GetString(fileNameBuf);
                        // Removing leading separators keeps Path.Combine from treating the name as
                        // rooted and dropping outputFolder.
                        fileName = fileName.Trim(Path.DirectorySeparatorChar);
                        string outputPath = Path.Combine(outputFolder, fileName);
                        // A name such as ..\x resolves outside outputFolder, so extraction stops
                        // and returns false; files from earlier records stay on disk.
                        if (!IsPathInsideFolder(outputFolder, outputPath))
                        {
                            ret = false;
                            break;
                        }

                        if (!Directory.Exists(Path.GetDirectoryName(outputPath)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(outputPath));
                        }

                        if (string.Equals(Path.GetExtension(outputPath), ".exe", StringComparison.OrdinalIgnoreCase))
                        {
                            NmExeDecompressFileName = Path.GetFileName(outputPath);
                        }

                        // This length tells WriteFileToPath how many decompressed bytes belong to
                        // this file before the next record's header.
                        ulong fileLength = ByteShift.GetUint64(uncompressedStream);
                        if (!WriteFileToPath(uncompressedStream, fileLength, outputPath))
                        {
                            ret = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ret = false;
            }

            return ret;
        }
        #endregion
        #region private methods
        /// <summary>
        /// Resolves both paths to absolute form and adds a trailing separator to the base, then
        /// compares case-insensitively. With base C:\out, C:\outside\a is rejected and C:\out\a
        /// passes. A null or empty folder stands for the current directory.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Walks the tree breadth-first with a queue. Each directory queues its subfolders and then
        /// writes its own files, so root files come before first-level files.
        /// </summary>
        private void CompressPathToStream(string folderToCompress, Stream outputStream)
        {
            Queue<DirectoryInfo> toVisit = new Queue<DirectoryInfo>();
            toVisit.Enqueue(new DirectoryInfo(folderToCompress));

            using (DeflateStream compressedStream = new DeflateStream(outputStream, CompressionMode.Compress, true))
            {
                while (toVisit.Count > 0)
                {
                    DirectoryInfo directory = toVisit.Dequeue();

                    foreach (DirectoryInfo childDir in directory.GetDirectories())
                    {
                        toVisit.Enqueue(childDir);
                    }

                    foreach (FileInfo fileInfo in directory.GetFiles())
                    {
                        // Cuts the root's full path, minus any trailing separator, off the file's
                        // full path, then trims separators: with root C:\pkg\, the file
                        // C:\pkg\bin\a.dll becomes bin\a.dll.
                        string filePath = fileInfo.FullName.Substring(Path.GetFullPath(folderToCompress).TrimEnd(Path.DirectorySeparatorChar).Length);
                        filePath = filePath.Trim(Path.DirectorySeparatorChar);

                        byte[] filePathBuf = Encoding.ASCII.GetBytes(filePath);

                        compressedStream.WriteByte((byte)filePathBuf.Length);
                        compressedStream.Write(filePathBuf, 0, filePathBuf.Length);
                        ByteShift.PutUint64((ulong)fileInfo.Length, compressedStream);

                        using (FileStream fileStream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
                        {
                            fileStream.CopyTo(compressedStream);// This could be a very performance costly exercise by using this methodnwhile copying huge files for compression.
                            // this was chosen because of faster implementation. If deemed necessary we can revert to the conventional read/write method.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads in chunks of at most 32 KiB and never asks for more than remains, so the next
        /// record stays in the stream. For 40000 bytes it reads 32768, then 7232, and stops at zero
        /// remaining. A zero length creates an empty file. The loop also ends when the source
        /// returns no bytes, and any exception gives false.
        /// </summary>
        private bool WriteFileToPath(Stream sourceStream, ulong fileLength, string outputPath)
        {
            bool ret = true;

            try
            {
                int bufLength = 0;
                int byteCount = 0;
                ulong remainingBytes = fileLength;
                byte[] buf = new byte[1024 * 32];

                if ((int)fileLength <= buf.Length)
                {
                    bufLength = (int)fileLength;
                }
                else
                {
                    bufLength = buf.Length;
                }

                using (FileStream targetStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                {
                    while ((remainingBytes > 0) && (byteCount = sourceStream.Read(buf, 0, bufLength)) > 0)
                    {
                        targetStream.Write(buf, 0, byteCount);
                        remainingBytes -= (ulong)byteCount;

                        if ((int)remainingBytes <= buf.Length)
                        {
                            bufLength = (int)remainingBytes;
                        }
                        else
                        {
                            bufLength = buf.Length;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ret = false;
            }

            return ret;
        }
        #endregion
    }
}
