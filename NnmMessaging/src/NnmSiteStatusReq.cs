/*
 * Asks for one site's status. The body is a two-byte SiteNo and a one-byte GetUnits flag, three
 * bytes in all.
 */
using System.IO;

namespace NnmMessaging
{
    public class NnmSiteStatusReq : MelderiaNetMsg
    {
        public const int OP_CODE = 58;

        public int SiteNo;

        public bool GetUnits = false;

        public override void Encode(Stream s)
        {

            Len = 3;

            base.Encode(s);
            Trident.ByteShift.PutUint16(SiteNo, s);

            // GetUnits goes out as 1 for true and 0 for false.
            s.WriteByte((byte)(GetUnits ? 1 : 0));
        }


        public override void Decode(Stream s)
        {
            base.Decode(s);
            SiteNo = Trident.ByteShift.GetUint16(s);
        }

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
