/*
 * Network settings message, op code 48. It carries the host address, netmask, gateway and two name
 * servers as five strings. Decode reads the strings in the same order Encode writes them.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmSaveNetwork : MelderiaNetMsg
    {
        public const int OP_CODE = 48;

        public string HostIp = "";
        public string NetMask = "";
        public string Gateway = "";
        public string NameServer1 = "";
        public string NameServer2 = "";

        public override void Encode(Stream s)
        {
            Len = 5 + HostIp.Length + NetMask.Length + Gateway.Length + NameServer1.Length + NameServer2.Length;
            base.Encode(s);
            StringByteShift.PutString(HostIp, s);
            StringByteShift.PutString(NetMask, s);
            StringByteShift.PutString(Gateway, s);
            StringByteShift.PutString(NameServer1, s);
            StringByteShift.PutString(NameServer2, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            HostIp = StringByteShift.GetString(s);
            NetMask = StringByteShift.GetString(s);
            Gateway = StringByteShift.GetString(s);
            NameServer1 = StringByteShift.GetString(s);
            NameServer2 = StringByteShift.GetString(s);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
