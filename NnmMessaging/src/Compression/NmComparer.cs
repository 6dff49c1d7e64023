using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace NnmMessaging.Compression
{
    /// <summary>
    /// Compares two folder trees breadth-first, pairing directories by queue position, and checks
    /// four-part version strings.
    /// </summary>
    public class NmComparer
    {
        /// <summary>
        /// Compares 2 folders in a DFS-like algorithm:
        /// Check if folders are the same names, count of subfolders and then if have the same amount and type of files.
        /// If all is good check folders recursively.
        /// NOTE1: does not accept asymmetric folder structures!
        /// NOTE2: if not the same hashes will not check modified data
        /// </summary>
        /// <param name="dir1Path">first folder path</param>
        /// <param name="dir2Path">second folder path</param>
        /// <returns> 
        /// Returns a report describing the first mismatch or error found,
        /// or a report of successful completion.
        /// </returns>
        public NmComparerReport CompareDirs(string dir1Path, string dir2Path)
        {
            // The report starts as success, and the loop runs only while it stays success, so the
            // first mismatch found is the one returned.
            NmComparerReport NmCompReport = new NmComparerReport(NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY);

            // Both queues are dequeued in lockstep, so the nth directory of one tree is paired
            // with the nth of the other. The pairing relies on GetDirectories listing matching
            // folders in the same order on both sides.
            Queue<DirectoryInfo> dirOriginalQueue = new Queue<DirectoryInfo>();
            Queue<DirectoryInfo> dirZippedQueue = new Queue<DirectoryInfo>();
            dirOriginalQueue.Enqueue(new DirectoryInfo(dir1Path));
            dirZippedQueue.Enqueue(new DirectoryInfo(dir2Path));

            // The walk ends when either queue empties or a mismatch report has replaced the
            // success report.
            while((dirOriginalQueue.Count > 0 && dirZippedQueue.Count > 0) && NmCompReport.Results == NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY)
            {
                // Both roots are checked again on every pass. If either is missing, the report
                // carries the two root paths rather than the current pair.
                if (!Directory.Exists(dir1Path) || !Directory.Exists(dir2Path))
                {
                    NmCompReport = new NmComparerReport(NmComparerReport.ReportResults.DIRECTORY_DOES_NOT_EXIST, dir1Path, dir2Path);
                    break;
                }

                DirectoryInfo originalDir = dirOriginalQueue.Dequeue();
                DirectoryInfo originalZipDir = dirZippedQueue.Dequeue();

                // Only the leaf names are compared, because the full paths differ by their roots;
                // the two roots themselves may have different names.
                if(!originalDir.FullName.Equals(dir1Path) && !originalDir.Name.Equals(originalZipDir.Name))
                {
                    NmCompReport = new NmComparerReport(NmComparerReport.ReportResults.DIRECTORY_NAME_MISMATCH, originalDir.FullName, originalZipDir.FullName);
                    break;
                }

                // Only the counts are compared here. Subdirectory names are checked later, when
                // each pair is dequeued.
                if (originalDir.GetDirectories().Count() != originalZipDir.GetDirectories().Count())
                {
                    NmCompReport = new NmComparerReport(NmComparerReport.ReportResults.DIRECTORY_COUNT_MISMATCH, originalDir.FullName, originalZipDir.FullName);
                    break;
                }

                // if we are here all should be good and can go on to check subdirectories and check files
                // enqueue New to be processed at the end
                foreach (DirectoryInfo d in originalDir.GetDirectories())
                {
                    dirOriginalQueue.Enqueue(d);
                }

                foreach (DirectoryInfo d in originalZipDir.GetDirectories())
                {
                    dirZippedQueue.Enqueue(d);
                }

                // check files
                var Files = originalDir.GetFiles();

                // Files are paired by index as well, so both listings must come back in matching
                // order.
                var ZippedFiles = originalZipDir.GetFiles();

                if (Files.Count() != ZippedFiles.Count())
                {
                    NmCompReport = new NmComparerReport(NmComparerReport.ReportResults.DIRECTORY_FILE_COUNT_MISMATCH, originalDir.FullName, originalZipDir.FullName);
                    break;
                }
                else
                {
                    // The break inside this loop leaves only the for loop. The while condition
                    // then sees the non-success report and stops the walk.
                    for(int i = 0; i < Files.Count(); i++)
                    {
                        var fi1 = Files[i];
                        var fi2 = ZippedFiles[i];
                        var fileCompRes = IsIdenticalFiles(fi1, fi2);
                        if(fileCompRes.Results != NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY )
                        {
                            NmCompReport = fileCompRes;
                            break;
                        }
                    }
                }
            }

            return NmCompReport;
        }

        /// <summary>
        /// Checks run from cheapest to most costly: name, then length, then a hash of the full
        /// contents. Hashing happens only for files with the same name and size.
        /// </summary>
        private NmComparerReport IsIdenticalFiles(FileInfo fi1, FileInfo fi2)
        {
            NmComparerReport result = new NmComparerReport(NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY);
            // checking filenames
            if(fi1.Name.Equals(fi2.Name))
            {
                // checking file sizes
                if(fi1.Length == fi2.Length)
                {
                    // checking hash
                    var hasher = HashAlgorithm.Create();
                    // The same hasher instance is used for both files, so the two digests come
                    // from one algorithm and can be compared.
                    byte[] arr1, arr2;
                    using (var fs1 = new FileStream(fi1.FullName, FileMode.Open, FileAccess.Read))
                    using (var fs2 = new FileStream(fi2.FullName, FileMode.Open, FileAccess.Read))

                    {
                        arr1 = hasher.ComputeHash(fs1);
                        arr2 = hasher.ComputeHash(fs2);
                    }

                    // The digests are compared as hex strings, so equal strings mean equal digests
                    // byte for byte.
                    if(BitConverter.ToString(arr1) != BitConverter.ToString(arr2))
                    {
                        result = new NmComparerReport(NmComparerReport.ReportResults.FILE_HASH_MISMATCH, fi1.FullName, fi2.FullName);
                    }
                }
                else
                {
                    result = new NmComparerReport(NmComparerReport.ReportResults.FILE_SIZE_MISMATCH, fi1.FullName, fi2.FullName);
                }
            }
            else
            {
                result = new NmComparerReport(NmComparerReport.ReportResults.FILE_NAME_MISMATCH, fi1.FullName, fi2.FullName);
            }

            return result;
        }

        /// <summary>
        /// Checks version numbers
        /// </summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns>true if version equal or greater</returns>
        public bool IsVersionEqualOrGreater(string ver1, string ver2)
        {
            // A null or empty ver2 always counts as satisfied. A null ver1 with a non-empty ver2
            // throws on Split.
            bool result = false;
            if(!string.IsNullOrEmpty(ver2))
            {
                int[] versionElementsValues1 = new int[4];
                int[] versionElementsValues2 = new int[4];

                string[] versionElements1 = ver1.Split('.');
                string[] versionElements2 = ver2.Split('.');

                // Both strings need exactly four dot-separated parts, otherwise the result is
                // false. Any non-numeric part makes int.Parse throw.
                if(versionElements1.Length == 4 && versionElements2.Length == 4)
                {
                    for(int i = 0; i < 4; i++)
                    {
                        versionElementsValues1[i] = int.Parse(versionElements1[i]);
                        versionElementsValues2[i] = int.Parse(versionElements2[i]);
                    }

                    if (versionElementsValues1[0] == versionElementsValues2[0])
                    {
                        if (versionElementsValues1[1] == versionElementsValues2[1])
                        {
                            if(versionElementsValues1[2] > versionElementsValues2[2])
                            {
                                result = true;
                            }
                            else if(versionElementsValues1[2] == versionElementsValues2[2])
                            {
                                if (versionElementsValues1[3] >= versionElementsValues2[3])
                                {
                                    result = true;
                                }
                            }
                        }
                        else if (versionElementsValues1[1] > versionElementsValues2[1])
                        {
                            result = true;
                        }
                    }
                    else if (versionElementsValues1[0] > versionElementsValues2[0])
                    {
                        result = true;
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }
    }
}
