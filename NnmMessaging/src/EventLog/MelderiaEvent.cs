/*
 * Abstract base for event log entries. Subclasses supply the type, title, details and body
 * encoding. The legacy methods wrap that body in a shared header.
 */
using System.IO;
using Trident;

namespace NnmMessaging.EventLog
{
    public abstract class MelderiaEvent
    {
        public long TimeStamp
        {
            get;
            set;
        }

        public abstract int EventType { get; }
        public abstract string Title { get; }
        public abstract string Details { get; }


        /// <summary>
        /// Header layout: type in 2 bytes, timestamp in 8 bytes, the title string, then the
        /// subclass body.
        /// </summary>
        public virtual void EncodeLegacy(Stream os)
        {
            ByteShift.PutUint16(EventType, os);
            ByteShift.PutUint64((ulong)TimeStamp, os);
            StringByteShift.PutString(Title, os);
            EncodeBody(os);
        }

        public abstract void EncodeBody(Stream os);

        /// <summary>
        /// Unlike EncodeLegacy, this reads no type field, so the stream must already be positioned
        /// at the timestamp.
        /// </summary>
        public virtual void DecodeLegacy(Stream ios)
        {
            TimeStamp = (long)ByteShift.GetUint64(ios);

            // The title read here is discarded; Title always comes from the subclass.
            StringByteShift.GetString(ios);//Always 0 length

            DecodeBody(ios);
        }

        public abstract void DecodeBody(Stream ios);

        public override string ToString()
        {
            return Title;
        }

        public enum MagicNumberBytes
        {
            BYTE_1 = 0xca,
            BYTE_2 = 0xbe,
            BYTE_3 = 0xd0,
            BYTE_4 = 0x0d
        }
    }
}
