// Stand-in XRT 9000 site controller: Site Control > Reboot and > Firmware. A reboot is
// acknowledged, counted, and drops the connections. The firmware files (data/firmware.txt names
// those held at start) are kept in memory: listed, uploaded (NnmFirmwareFileUpload, or the file
// transfer of FileXfer.cs with file type 52), removed, and upgraded to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NnmMessaging;
using NnmMessaging.Util;

namespace XrtSite
{
    public partial class Site
    {
        public SortedDictionary<string, byte[]> FirmwareFiles = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
        public string UpgradedTo;       /**< the firmware file of the last upgrade the site took */
        private Timer goingDown;

        [OnLoad]
        void LoadFirmware(string dataDir)
        {
            foreach (string line in DataLines(Path.Combine(dataDir, "firmware.txt")))
            {
                FirmwareFiles[line.Trim()] = new byte[0];
            }
            FileSinks[NnmFirmwareFileUpload.OP_CODE] = delegate(string name, byte[] data) { FirmwareFiles[name] = data; };
        }

        [Handles(NnmReboot.OP_CODE)]
        void Reboot(Session s, Request r)
        {
            s.Ack(r);
            GoDown();
        }

        /// <summary>
        /// The site restarts: one more reboot, and every connection drops once the answer is out.
        /// </summary>
        private void GoDown()
        {
            Reboots++;
            Session[] sessions;
            lock (Sessions)
            {
                sessions = Sessions.ToArray();
            }
            goingDown = new Timer(delegate
            {
                foreach (Session x in sessions)
                {
                    x.Close();
                }
            }, null, 500, Timeout.Infinite);
        }

        [Handles(NnmFirmwareFileListReq.OP_CODE)]
        void FirmwareFileList(Session s, Request r)
        {
            NnmFirmwareFileListResp resp = new NnmFirmwareFileListResp();
            resp.FileNames.AddRange(FirmwareFiles.Keys);
            s.Reply(r, resp);
        }

        [Handles(NnmFirmwareFileUpload.OP_CODE)]
        void FirmwareFileUpload(Session s, Request r)
        {
            NnmFirmwareFileUpload upload = r.Decode<NnmFirmwareFileUpload>();
            FirmwareFiles[upload.FileName] = upload.File;
            s.Ack(r);
        }

        [Handles(NnmFirmwareRemove.OP_CODE)]
        void FirmwareRemove(Session s, Request r)
        {
            if (FirmwareFiles.Remove(r.Decode<NnmFirmwareRemove>().FileName))
            {
                s.Ack(r);
            }
            else
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_FILE_MISSING);
            }
        }

        /// <summary>
        /// Only a site firmware file (.fir) it holds is taken; the site then installs it and goes
        /// down. Versions before MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK answer only a
        /// refusal.
        /// </summary>
        [Handles(NnmFirmwareUpgrade.OP_CODE)]
        void FirmwareUpgrade(Session s, Request r)
        {
            string name = r.Decode<NnmFirmwareUpgrade>().FileName;
            if (!FirmwareFiles.ContainsKey(name))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_FILE_MISSING);
                return;
            }
            if (Path.GetExtension(name) != ".fir")
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_INCORRECT_FIRMWARE_FILE);
                return;
            }
            if (Config.Version >= CommonConfig.MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK)
            {
                s.Ack(r);
            }
            UpgradedTo = name;
            GoDown();
        }
    }
}
