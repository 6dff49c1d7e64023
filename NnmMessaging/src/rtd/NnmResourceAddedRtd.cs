using System.Linq;
using Trident;

namespace NnmMessaging.rtd
{
    /* 
        M-T        : NnmResourceAddedRtd
        Concerns   : Handles resource add requests from Equipment
        M-D    	   : NnmResourceAddedRtd
        Notes      : Sent from Audio to Nnm Service to add a specified resource type
        Notes      :     - from Mhr
        Notes      : 		- can now also be sent from Mhr to Cds and Cbk
                     - from Cds and Cbk
        Notes      : 		- can be sent from Cds and Local Cbk to Audio to do a remote cbk.
        Field      : resourceType, 8 bit u_int, the resource type to be added
        Field      : peerMode, 8 bit u_int, peer status in the upper two bits
        MA LSS
    */

    public class NnmResourceAddedRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 72;
        const int PM_PEER_STATUS_MASK = 0xC0;

        public int ResourceType;
        public RepeaterStatus PeerMode; 
        public bool isExitMode;

        public override void Encode(System.IO.Stream os)
        {
            Len = 2;
            base.Encode(os);
            os.WriteByte((byte)ResourceType);
            // PeerMode goes in the top two bits and the low six bits are always zero, so a
            // PeerMode of 2 is sent as 0x80. Values above 3 lose their higher bits to the mask.
            os.WriteByte((byte)(((int)PeerMode << 6) & PM_PEER_STATUS_MASK));
        }
        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);
            // A body with the type byte only reads peerMode as -1: no exit mode, peer enabled.
            ResourceType = ios.ReadByte();
            int peerMode = ios.ReadByte();
            // Exit mode is set whenever a second byte is present, whatever its value.
            isExitMode = peerMode > -1;
            if (peerMode > -1)
            {
                // 0xC5 decodes to 3; the low six bits are ignored.
                PeerMode = (RepeaterStatus)((peerMode & PM_PEER_STATUS_MASK) >> 6);
            }
            else
            {
                PeerMode = RepeaterStatus.PM_PS_ENABLED;
            }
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
