/*
 * Base for OTA files. Decode reads the header through the subclass's DecodeFileHeader, and
 * overrides can read further after calling it.
 */
using System.IO;
using Trident;

namespace NnmMessaging.FileXfer.Ota
{
    public abstract class ObOtaFile
    {
        public abstract TridentFileHeader FileHeader { get; }

        public abstract int FileType { get; }

        protected abstract void DecodeFileHeader(System.IO.Stream stream);

        public virtual void Decode(System.IO.Stream stream)
        {
            DecodeFileHeader(stream);
        }
    }
}
