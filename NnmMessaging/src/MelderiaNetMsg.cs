using System.IO;
using Trident;

namespace NnmMessaging
{
    /*
	Base of all network messages, adds the ability to encode to and from network format
*/

    public abstract class MelderiaNetMsg
    {
        /// <summary>
        /// 23 bytes here is 2 opcode, 1 flags, 4 length, leaving 16 for the message id, if that is
        /// how long Tuuid holds it.
        /// </summary>
        public const int HEADER_LEN = 23;

        public Tuuid MessageId = new Tuuid();
        //various flags
        public byte Flags;

        public int Len;

        public bool Persistmsg;
        public bool PersistForever = false;
        public long NextTryTime;
        public int PersistAttempts = 65535;

        //total ever sent
        public long TotAttempts;

        //-the name of the site that the message is being sent to or from
        public string MelderiaSiteKey = "";
        public long StartTime;

        public abstract int OpCode { get; }

        /// <summary>
        /// Writes the header only; subclasses set Len to their body size before calling this, then
        /// write the body after it.
        /// </summary>
        public virtual void Encode(Stream s)
        {
            //opcode
            ByteShift.PutUShortInBuff((ushort)OpCode, s, ProcType.BigEndian);
            s.WriteByte(Flags);
            s.Write(MessageId.val, 0, MessageId.val.Length);

            //total length (not actual buffer length)
            ByteShift.PutUIntInBuff((uint)Len, s, ProcType.BigEndian);
        }

        public virtual void Decode(Stream s)
        {
            //Skip opCode
            s.ReadByte();
            // The opcode is discarded because the caller already chose the message type from it.
            s.ReadByte();
            Flags = (byte)s.ReadByte();
            s.Read(MessageId.val, 0, MessageId.val.Length);

            Len = (int)ByteShift.GetUIntFromBuff(s, ProcType.BigEndian);
        }

        /// <summary>
        /// Fills the header from values already parsed elsewhere; the id is cloned so this message
        /// does not share the caller's instance.
        /// </summary>
        public virtual void Decode(Tuuid messageId, int flags)
        {
            MessageId = messageId.Clone();
            Flags = (byte)flags;
        }
    }
}
