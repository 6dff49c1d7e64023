/*
 * Reserves a uniquely named temporary file when constructed, using Path.GetTempFileName, which
 * creates the file empty. Dispose deletes the file again.
 */
using System;
using System.IO;

namespace NnmMessaging.Util
{
    public class TempFile : IDisposable
    {
        public string FilePath 
        { 
            get 
            { 
                return filePath; 
            } 
        }

        private string filePath = string.Empty;

        public TempFile()
        {
            filePath = Path.GetTempFileName();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }                        

            // Delete failures are swallowed so that Dispose does not throw; in that case the file
            // stays on disk.
            try
            {
                File.Delete(filePath);
            }                        
            catch
            { }
        }
    }
}
