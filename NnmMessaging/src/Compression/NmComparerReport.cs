/*
 * Holds the outcome of comparing two paths: a result code and, when given, the two paths
 * concerned, joined by Description into one line of text.
 */
using System;

namespace NnmMessaging.Compression
{
    public class NmComparerReport
    {
        public enum ReportResults { COMPLETED_SUCCESSFULLY,
            DIRECTORY_DOES_NOT_EXIST, DIRECTORY_NAME_MISMATCH, 
            DIRECTORY_COUNT_MISMATCH, DIRECTORY_FILE_COUNT_MISMATCH, FILE_NAME_MISMATCH,
            FILE_SIZE_MISMATCH, FILE_HASH_MISMATCH }

        public ReportResults Results { get; set; }

        private string path1 = string.Empty;
        private string path2 = string.Empty;

        public string Description
        {
            get
            {
                // E.g. FILE_SIZE_MISMATCH with paths "a" and "b" reads "FILE_SIZE_MISMATCH, Path1:
                // a, Path2: b".
                return String.Format("{0}, Path1: {1}, Path2: {2}", Results, path1, path2);
            }
        }

        /// <summary>
        /// Both paths stay empty here, so Description ends in blank path values.
        /// </summary>
        public NmComparerReport(ReportResults results)
        {
            this.Results = results;
        }

        public NmComparerReport(ReportResults results, string path1, string path2)
        {
            this.Results = results;
            this.path1 = path1;
            this.path2 = path2;
        }
    }
}
