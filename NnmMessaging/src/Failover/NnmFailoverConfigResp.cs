/*
 * Message 172 carrying failover settings: role and state, active and inactive addresses, subnet
 * mask, gateway, two DNS servers and two failover-network addresses. Encode sets Len, runs
 * base.Encode, then writes the fields; Decode runs base.Decode and reads them back in the same
 * order, turning bad or missing role and state bytes into defaults.
 */
using System.Text;
using System.IO;
using Trident;
using NnmMessaging;


namespace NnmMessaging.Failover
{
    public class NnmFailoverConfigResp : MelderiaNetMsg
    {
        public const int OP_CODE = 172; // hex AC
        /// <summary>
        /// Role and state are written as their enum values cast to a byte.
        /// </summary>
        public FailoverRole foRole = FailoverRole.STAND_ALONE;
        public FailoverState foState = FailoverState.Active;
        public string activeIp = "";
        public string inactiveIp = "";
        /// <summary>
        /// Default mask 255.255.255.0.
        /// </summary>
        public long subnetMask = 0xffffff00;
        public string gateWay = "";
        public string dns1 = "";
        public string dns2 = "";
        public string primaryFailoverNetIp = "";
        public string secondaryFailoverNetIp = "";

        public NnmFailoverConfigResp()
        {
        }

        public override void Encode(Stream s)
        {
            // Len assumes one byte each for role and state, four for the mask and each string's
            // Length plus one; with all seven strings empty that gives 13.
            Len = 1 + primaryFailoverNetIp.Length + 1 + secondaryFailoverNetIp.Length + 1 +
                    1 + activeIp.Length + 1 + inactiveIp.Length + 1 + 4 + 1 + gateWay.Length + 1 +
                    dns1.Length + 1 + dns2.Length;

            base.Encode(s);
            // Write order here is the order Decode reads, not the order of terms in Len; the sum
            // is the same either way.
            s.WriteByte((byte)foRole);
            s.WriteByte((byte)foState);
            StringByteShift.PutString(activeIp, s);
            StringByteShift.PutString(inactiveIp, s);
            ByteShift.PutUint32(subnetMask, s);
            StringByteShift.PutString(gateWay, s);
            StringByteShift.PutString(dns1, s);
            StringByteShift.PutString(dns2, s);
            StringByteShift.PutString(primaryFailoverNetIp, s);
            StringByteShift.PutString(secondaryFailoverNetIp, s);
            return; 
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);

            // A byte above 2, or -1 at end of stream, falls back to STAND_ALONE.
            int role = s.ReadByte();
            if (role > -1)
            {
                switch (role)
                {
                    case 0:
                        foRole = FailoverRole.STAND_ALONE;
                        break;
                    case 1:
                        foRole = FailoverRole.PRIMARY;
                        break;
                    case 2:
                        foRole = FailoverRole.SECONDARY;
                        break;
                    default:
                        foRole = FailoverRole.STAND_ALONE;
                        break;
                }
            }
            else
            {
                foRole = FailoverRole.STAND_ALONE;
            }
                    
            // Only 1 means Inactive; any other byte, or end of stream, gives Active.
            int state = s.ReadByte();
            if (state > -1)
            {
                switch (state)
                {
                    case 0:
                        foState = FailoverState.Active;
                        break;
                    case 1:
                        foState = FailoverState.Inactive;
                        break;
                    default:
                        foState = FailoverState.Active;
                        break;
                }
            }
            else
            {
                foState = FailoverState.Active;
            }

            // Strings and the mask follow in exactly the order Encode writes them.
            activeIp = StringByteShift.GetString(s);
            inactiveIp = StringByteShift.GetString(s); 
            subnetMask = Trident.ByteShift.GetUint32(s);
            gateWay = StringByteShift.GetString(s);
            dns1 = StringByteShift.GetString(s);
            dns2 = StringByteShift.GetString(s);
            primaryFailoverNetIp = StringByteShift.GetString(s);
            secondaryFailoverNetIp = StringByteShift.GetString(s);

            return;
        }

        public override int OpCode
        {
            get
            {
                return NnmFailoverConfigResp.OP_CODE;
            }
        }
    }
}
