/*
 * Decodes a site info response, op code 67, into version, site key, reboot count, version type,
 * failover role and failover state. The version is kept as a packed 64-bit value and split into
 * major.minor.build text on demand. The role and state are read last, and either may be missing at
 * the end of the stream.
 */
using System.IO;
using Trident;
using NnmMessaging.Failover;

namespace NnmMessaging
{
    /// <summary>
    /// Carries the site's version, key, reboot count and failover role and state
    /// </summary>
    public class NnmMelderiaInfoResp : MelderiaNetMsg
    {
        public const int OP_CODE = 67;

        public string MelderiaKey = "";

        long MelderiaVersion;

        public ulong MelderiaReboots;

        public int MelderiaVersionTypeNum;

        FailoverRole role;

        FailoverState state;

        public FailoverRole Role
        {
            get { return role; }
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            this.MelderiaVersion = (long)ByteShift.GetUint64(s);
            this.MelderiaKey = StringByteShift.GetString(s);
            this.MelderiaReboots = ByteShift.GetUint64(s);
            this.MelderiaVersionTypeNum = s.ReadByte();
            int failoverRoleInt = s.ReadByte();
            // ReadByte returns -1 at end of stream, so a message without the role byte decodes as
            // STAND_ALONE.
            if (failoverRoleInt > -1)
            {
                this.role = (FailoverRole)failoverRoleInt;
            }
            else
            {
                this.role = FailoverRole.STAND_ALONE;
            }

            // If the state byte is missing, state keeps the value it already had, which is the
            // enum default on a new instance.
            int failoverState = s.ReadByte();
            if (failoverState > -1)
            {
                this.state = (FailoverState)failoverState;
            }
        }

        public long GetMelderiaVersionLong
        {
            get { return this.MelderiaVersion; }
        }

        public string GetMelderiaVersion
        {
            get
            {
                int major, minor, build;
                string melderiaVersionString = "";

                // Major is everything above bit 40, minor is bits 32 to 39, build is the low 16
                // bits, and bits 16 to 31 are ignored. For example, (2<<40)|(3<<32)|21 gives
                // "2.3.21".
                major = (int)(this.MelderiaVersion >> 40);
                minor = (int)((this.MelderiaVersion >> 32) & 0xFF);
                build = (int)(this.MelderiaVersion & 0xFFFF);

                melderiaVersionString = string.Format("{0}.{1}.{2}", major, minor, build);

                return melderiaVersionString;
            }
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public FailoverState State
        {
            get { return this.state; }
        }
    }
}
