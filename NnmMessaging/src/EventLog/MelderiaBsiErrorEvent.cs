/*
 * An event-log entry reporting an error on a numbered repeater. EncodeBody always writes the
 * version 1 layout: a 0xFF marker, version byte 1, a two-byte repeater number and one error byte.
 * DecodeBody reads that layout and also an older one that holds just the two-byte repeater number.
 * Details joins the repeater number with translated error text, which is added for version 1 only.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Trident;

namespace NnmMessaging.EventLog
{
    public class MelderiaBsiErrorEvent : MelderiaEvent
    {

        //Event Type
        new public const int EV_TYPE = 0x09;
        //this is appended to the beginning of the event to allow for the version 1 event
        public const int MAGIC_NUMBER = 0xff;

        /// <summary>
        /// CWID_FAIL_NO_STRING is 0 and MAX_NAC_COUNT_REACHED is 1; UNSET is the starting value of
        /// ErrorCode.
        /// </summary>
        public enum ErrorTypeValues { UNSET = -1, CWID_FAIL_NO_STRING = 0, MAX_NAC_COUNT_REACHED};
        //the version and repeater number are only encoded in version 1
        public int RepeaterNo = 0;
        public int Version = 0;
        public ErrorTypeValues ErrorCode = ErrorTypeValues.UNSET;

        /// <summary>
        /// Five bytes in all; the error code goes out as its low byte.
        /// </summary>
        public override void EncodeBody(Stream os)
        {
            os.WriteByte(MAGIC_NUMBER);
            os.WriteByte(1);
            ByteShift.PutUint16(RepeaterNo, os);
            os.WriteByte((byte)ErrorCode);
        }

        public override void DecodeBody(Stream ios)
        {
            //check the magic number
            int numIn = ios.ReadByte();
            if (numIn == MAGIC_NUMBER)
            {
                Version = ios.ReadByte();
                // After the marker, any version other than 1 leaves RepeaterNo and ErrorCode at
                // their current values.
                if (Version == 1)
                {
                    RepeaterNo = ByteShift.GetUint16(ios);
                    try
                    {
                        ErrorCode = (ErrorTypeValues)ios.ReadByte();
                    }
                    catch { }
                }
            }
            else
            {
                // With no marker, the byte already read is the first byte of the repeater number.
                // Both bytes are replayed through a MemoryStream so GetUint16 decodes them in its
                // normal byte order. Version stays 0, so Details shows only the number.
                MemoryStream ms = new MemoryStream();
                int inbyte = ios.ReadByte();
                ms.WriteByte((byte)numIn);
                ms.WriteByte((byte)inbyte);
                ms.Seek(0, SeekOrigin.Begin);
                RepeaterNo = ByteShift.GetUint16(ms);
            }
        }

        public override string Title
        {
            get { return Translator.Lang.Get("@MelderiaBsiErrorEvent_KEY_1"); }
        }

        public override string Details
        {
            get
            {
                StringBuilder retVal = new StringBuilder();
                retVal.Append(Translator.Lang.Get("@MelderiaBsiErrorEvent_KEY_2"));
                retVal.Append(RepeaterNo);
                //if its version 1 the repeater number & CWID (if failed) are in the details
                if (Version == 1)
                {
                    // An ErrorCode that matches none of these cases adds nothing after the
                    // repeater number.
                    switch (ErrorCode)
                    {
                        case ErrorTypeValues.CWID_FAIL_NO_STRING:
                            retVal.Append(Translator.Lang.Get("@MelderiaBsiErrorEvent_KEY_3"));
                            break;
                        case ErrorTypeValues.MAX_NAC_COUNT_REACHED:
                            retVal.Append(Translator.Lang.Get("@MelderiaBsiErrorEvent_KEY_4"));
                            break;
                        case ErrorTypeValues.UNSET:
                            retVal.Append(Translator.Lang.Get("@MelderiaBsiErrorEvent_KEY_5"));
                            break;
                    }
                }
                return retVal.ToString();
            }
        }      

        public MelderiaBsiErrorEvent()
            : base()
        {
        }
        
        public override int EventType { get { return EV_TYPE; } }
    }
}
