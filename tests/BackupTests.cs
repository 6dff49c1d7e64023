using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using SollaTra.Backup;
using NnmMessaging;
using NnmMessaging.Adcc;
using Trident;
using XrtConfigurationTool;
using XrtConfigurationTool.Backup;
using Xunit;

namespace Tests
{
    public class BackupTests
    {
        [Fact]
        public void BackupThenRestoreBringsTheSiteSettingsBackAndMainReboots()
        {
            // A GUID in the name gives each run its own backup folder.
            string dir = Path.Combine(Path.GetTempPath(), "xrtbackup-" + Guid.NewGuid().ToString("N"));
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                XrtSite.Site s = site.Site;
                Ui.Click(main, "backupToolStripMenuItem");
                XrtBackupStatus form = main.MdiChildren.OfType<XrtBackupStatus>().Single();
                Ui.Type(form, "txtFolder", dir);
                Ui.Type(form, "txtFileName", "site.bak");
                Ui.Press(form, "btnBackup");
                Assert.True(File.Exists(Path.Combine(dir, "site.bak")));

                // Taken once the backup file exists, so this is the state the restore has to bring
                // back.
                string before = Snapshot(s);
                // Each edit touches a different part of what Snapshot encodes, so any one section
                // left unrestored makes the two snapshots differ.
                lock (s)
                {
                    s.Config.LOCAL_SITE_ID++;
                    s.SiteRecords.RemoveAt(s.SiteRecords.Count - 1);
                    s.Units.Values.First().Alias = "changed";
                    // Snapshot sorts units by key, so removing the last key changes the text
                    // regardless of dictionary order.
                    s.Units.Remove(s.Units.Keys.Last());
                    s.SnmpTrapLines.Clear();
                    s.Adcc.ClientTcpControlPort++;
                    s.EchoUsers.RemoveAt(0);
                }
                Assert.NotEqual(before, Snapshot(s));

                Ui.Press(form, "btnRestore");
                Assert.Equal(before, Snapshot(s));
                Assert.True(form.rebootNeeded);

                // Read before closing so the wait below can expect exactly one more reboot.
                ulong reboots = s.Reboots;
                form.Close();
                Assert.True(Ui.PumpUntil(() => s.Reboots == reboots + 1));
            }
            Directory.Delete(dir, true);
        }

        /// <summary>What a backup holds of the site, as text.</summary>
        static string Snapshot(XrtSite.Site s)
        {
            // Config, ADCC, site records and echo users are encoded in list order into one stream.
            // Units are first sorted by key, because dictionary order is not fixed, and each is
            // written as key plus alias. The SNMP trap lines follow the Base64 as plain text
            // joined by "|".
            MemoryStream ms = new MemoryStream();
            s.Config.Encode(ms);
            s.Adcc.Encode(ms);
            foreach (MelderiaSite site in s.SiteRecords)
            {
                site.Encode(ms);
            }
            foreach (MelderiaUnitRecord r in s.Units.Values.OrderBy(u => u.GetKey()))
            {
                StringByteShift.PutString(r.GetKey() + r.Alias, ms);
            }
            foreach (EchoUser u in s.EchoUsers)
            {
                u.Encode(ms);
            }
            return Convert.ToBase64String(ms.ToArray()) + string.Join("|", s.SnmpTrapLines);
        }

        /// <summary>Reads a backup file as the window does before a restore.</summary>
        class Reader : XrtBackupStatus
        {
            public RestoreMelderia Read(byte[] sections, out bool errorsFound)
            {
                // The loader takes a file path, so the sections are GZip-compressed into a temp
                // file first.
                string path = Path.GetTempFileName();
                // The GZipStream must be disposed before loading so its last block is flushed and
                // the file is closed.
                using (GZipStream zip = new GZipStream(File.Create(path), CompressionMode.Compress))
                {
                    zip.Write(sections, 0, sections.Length);
                }
                RestoreMelderia data = LoadAndUnpackageData(path, out errorsFound);
                File.Delete(path);
                return data;
            }
        }

        /// <summary>
        /// Each section is a length written by PutUint24InBuf followed by its bytes; an empty
        /// section adds only the length.
        /// </summary>
        static byte[] Sections(params byte[][] sections)
        {
            MemoryStream ms = new MemoryStream();
            foreach (byte[] b in sections)
            {
                ByteShift.PutUint24InBuf(b.Length, ms);
                ms.Write(b, 0, b.Length);
            }
            return ms.ToArray();
        }

        [Fact]
        public void FileCutShortOfTheThreeSiteSectionsIsAnErrorAndOneWithoutTheOptionalOnesIsNot()
        {
            MemoryStream config = new MemoryStream();
            new MelderiaConfig().Encode(config);
            MemoryStream sites = new MemoryStream();
            new MelderiaSite().Encode(sites);
            using (Reader reader = new Reader())
            {
                bool errors;
                // Only the config and site sections, short of the three site sections, so an error
                // is expected.
                reader.Read(Sections(config.ToArray(), sites.ToArray()), out errors);
                Assert.True(errors);

                // An empty third section completes the three. One site record, no unit records and
                // no SNMP package show that the optional sections may be absent.
                RestoreMelderia data = reader.Read(Sections(config.ToArray(), sites.ToArray(), new byte[0]), out errors);
                Assert.False(errors);
                Assert.Single(data.resSiteList);
                Assert.Empty(data.resAllRecords);
                Assert.Null(data.snmpFilePackage);
            }
        }
    }
}
