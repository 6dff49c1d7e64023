/*
 * Splits a packed 64-bit XRT version into its parts once, at construction, and exposes them
 * read-only. ToString picks one of two dotted layouts depending on whether the raw value is below
 * a fixed threshold.
 */
using System;

namespace NnmMessaging.Util.Xrt
{
    public class XrtVersionParser
    {
        private const long MINIMUM_XRT_VERSION_SUPPORTING_SR13_XRT_VERSION_FORMAT_CHANGE = 72936103842086912L;

        private long xrtVersion;
        private int major;
        private int minor;
        private int external;
        private int internalVersion;
        private int revision;
        private int melderiaRevision;

        public long XrtVersion
        {
            get { return xrtVersion; }
        }

        public int Major
        {
            get { return major; }
        }

        public int Minor
        {
            get { return minor; }
        }

        public int External
        {
            get { return external; }
        }

        public int Internal
        {
            get { return internalVersion; }
        }

        public int Revision
        {
            get { return revision; }
        }

        public int MelderiaRevision
        {
            get { return melderiaRevision; }
        }

        public XrtVersionParser(long xrtVersion)
        {
            this.xrtVersion = xrtVersion;
            ParseXrtVersion();
        }

        private void ParseXrtVersion()
        {
            // Layout from the top is major 8 bits, minor 8, external 8, internal 8, revision 16
            // and melderia revision 16, so 0x0102030400050006 yields 1, 2, 3, 4, 5 and 6.
            major = (int)(xrtVersion >> 56);
            minor = (int)((xrtVersion >> 48) & 0xFF);
            external = (int)((xrtVersion >> 40) & 0xFF);
            internalVersion = (int)((xrtVersion >> 32) & 0xFF);
            revision = (int)((xrtVersion >> 16) & 0xFFFF);
            melderiaRevision = (int)(xrtVersion & 0xFFFF);
        }

        public override string ToString()
        {
            string s = String.Empty;
            if (xrtVersion < MINIMUM_XRT_VERSION_SUPPORTING_SR13_XRT_VERSION_FORMAT_CHANGE)
            {
                s = String.Format("{0}.{1}.{2}.{3}", major, minor, revision, melderiaRevision);
            }
            else
            {
                s = String.Format("{0}.{1}.{2}.{3}", major, minor, external, revision);
            }
            return s;
        }
    }
}
