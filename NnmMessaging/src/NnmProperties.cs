using System;
using System.IO;
using NnmMessaging;

namespace NnmMessaging
{
    /// <summary>
    /// This message provides the format for sending file content to clients.
    /// The file content is stored as a byte array to send out.
    /// </summary>
    public class NnmProperties : MelderiaNetMsg
    {
        // Class Constants
        /// <summary>
        /// Operational Code for the Class
        /// </summary>
        public const int OP_CODE = 0xAF;

        /// <summary>
        /// File Byte Array Content.
        /// </summary>
        public byte[] File;

        /// <summary>
        /// Class Constructor.
        /// </summary>
        public NnmProperties()
        {

        }

        /// <summary>
        /// Encodes the class content into an array to be sent across network target.
        /// </summary>
        /// <param name="s">Stream object to send content to.</param>
        public override void Encode(Stream s)
        {
            // Len is set to the payload byte count before base.Encode writes the header, so File
            // must be non-null here; an empty array sends a header with a zero length.
            Len = File.Length;
            base.Encode(s);
            s.Write(File, 0, File.Length);
        }

        /// <summary>
        /// Getter for the OpCode property.
        /// </summary>
        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
