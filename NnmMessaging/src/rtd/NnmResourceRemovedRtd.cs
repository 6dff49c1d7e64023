using System.Linq;

namespace NnmMessaging.rtd
{
    /* 
        M-T        :       NnmResourceRemovedRtd
        Concerns   :       Handles resource leave requests from Equipment
        M-D        :       NnmResourceRemoveRtd
        Notes      :       Sent from Audio to Nnm Service upon E1DSP death
        Notes      :       This specialization to remove E1DSPs was added which leaves E1Spans alone.
        Field      :       resouceType, 8 bit u_int, E1DSP
        MA LSS
    */
    public class NnmResourceRemovedRtd : NnmResourceAddedRtd
    {
		/// <summary>
		/// "new" hides the base OP_CODE. The body layout is inherited from NnmResourceAddedRtd, and
		/// only the opcode marks it as a removal.
		/// </summary>
		new public const int OP_CODE = 73;

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

    }
}
