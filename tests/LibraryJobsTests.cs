/*
 * Drives library components through their public entry points: an event-log multi-file converter,
 * a folder compressor with a directory comparer, an OTA file factory, a named-pipe
 * launch-parameter host and client, and a debug logger singleton. Helpers build the inputs as
 * in-memory streams or temp files in the layouts the libraries read. The converter, pipe host and
 * logger report back through events or a file, so those tests wait with timeouts instead of
 * assuming the work is done when the call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NnmMessaging;
using NnmMessaging.Compression;
using NnmMessaging.EventLog;
using NnmMessaging.FileXfer.Ota;
using NnmMessaging.NmLaunchComm;
using Trident;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library jobs that the program itself does not call, each run through its own code.
    /// </summary>
    public class LibraryJobsTests
    {
        /// <summary>
        /// Encoder version 1 writes the single event through the version-1 factory; any other
        /// version writes only a header carrying that version and ignores the event, which gives
        /// the converter a file it cannot parse.
        /// </summary>
        private static byte[] EventLogFile(int encoderVersion, MelderiaEvent ev)
        {
            MemoryStream ms = new MemoryStream();
            if (encoderVersion == MelderiaEventFactoryVersion1.EV_LG_ENCODER_VERSION)
            {
                new MelderiaEventFactoryVersion1().Encode(new List<MelderiaEvent> { ev }, ms);
            }
            else
            {
                new MelderiaEvLgFileHeader { EncoderVersion = encoderVersion }.Encode(ms);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// The archive is a 16-bit file count, then each file as a 32-bit length and its bytes;
        /// files of 10 and 12 bytes give 2+4+10+4+12 = 32 bytes. Each progress event is recorded as
        /// "count/total", and the assert fails the test if the ended event does not arrive within 5
        /// s. The caller must dispose the returned output temp file.
        /// </summary>
        private static MelderiaEvLgConversionEndedEventArgs Convert(List<string> converting, params byte[][] files)
        {
            string archive = Path.GetTempFileName();
            // The using block closes the archive before Start, so the converter reads a complete,
            // closed file.
            using (FileStream fs = new FileStream(archive, FileMode.Create))
            {
                ByteShift.PutUint16(files.Length, fs);
                foreach (byte[] f in files)
                {
                    ByteShift.PutUint32(f.Length, fs);
                    fs.Write(f, 0, f.Length);
                }
            }
            MelderiaEvLgConversionEndedEventArgs ended = null;
            ManualResetEvent done = new ManualResetEvent(false);
            MelderiaEvLgMultiFileConverter converter = new MelderiaEvLgMultiFileConverter();
            // Both handlers are attached before Start so that no event is missed.
            converter.FileConvertingEvent += (s, a) => converting.Add(a.Count + "/" + a.Total);
            converter.FileConversionEndedEvent += (s, a) => { ended = a; done.Set(); };
            converter.Start(archive);
            Assert.True(done.WaitOne(5000));
            // The archive is deleted only after the ended event, once the converter is finished
            // with it.
            File.Delete(archive);
            return ended;
        }

        [Fact]
        public void EventLogFilesConvertIntoOneFileAndAnUnsupportedVersionFails()
        {
            List<string> converting = new List<string>();
            MelderiaEvLgConversionEndedEventArgs ended = Convert(converting,
                EventLogFile(1, new MelderiaBootEvent { TimeStamp = 7, Version = 0x10300000001 }),
                EventLogFile(1, new MelderiaLoginEvent { TimeStamp = 8, userName = "admin" }));

            // Progress is reported once per input file, numbered from 1.
            Assert.Equal(new[] { "1/2", "2/2" }, converting);
            Assert.Equal(EvLgConversionStates.SUCCESS, ended.ConversionState);
            // The nested usings dispose the read stream first and the output temp file after it.
            using (ended.OutputTempFile)
            using (FileStream fs = File.OpenRead(ended.OutputTempFile.FilePath))
            {
                // The parser is chosen from the start of the merged file, and the two events must
                // decode in input order.
                MelderiaEventFactory parser = MelderiaEventFactoryFactory.GetEventParser(fs);
                MelderiaBootEvent boot = (MelderiaBootEvent)parser.DecodeEvent(fs);
                MelderiaLoginEvent login = (MelderiaLoginEvent)parser.DecodeEvent(fs);
                Assert.Equal(0x10300000001, boot.Version);
                Assert.Equal(8, login.TimeStamp);
                Assert.Equal("admin", login.userName);
                // Position equal to length shows that nothing trails the two merged events.
                Assert.Equal(fs.Length, fs.Position);
            }

            // The converting list is reused and keeps growing, but it is not checked again.
            ended = Convert(converting, EventLogFile(2, null));
            // The output temp file is disposed even though this conversion fails.
            ended.OutputTempFile.Dispose();
            Assert.Equal(EvLgConversionStates.FAILURE, ended.ConversionState);
            Assert.Equal(EvLgConversionErrorStates.FILE_WITH_UNSUPPORTED_PARSER, ended.ConversionErrorState);
        }

        [Fact]
        public void CompressedFolderDecompressesEqualAndAChangedFileShowsInTheReport()
        {
            // A fresh GUID directory keeps runs apart, and the finally block removes everything
            // under it.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string src = Path.Combine(root, "src"), dst = Path.Combine(root, "dst"), zip = Path.Combine(root, "nm.bin");
            Directory.CreateDirectory(Path.Combine(src, "codeplug"));
            File.WriteAllText(Path.Combine(src, "NM_Launch.exe"), "launcher");
            File.WriteAllText(Path.Combine(src, "codeplug", "site.cpg"), "channels 1-16");
            try
            {
                NmDeflateCompressor compressor = new NmDeflateCompressor();
                compressor.CompressFolder("1.3.28.0", src, zip);
                Assert.True(compressor.DecompressFile(zip, dst));
                Assert.Equal("NM_Launch.exe", compressor.NmExeDecompressFileName);
                // These five bytes are not a valid compressed file; DecompressFile reports false
                // rather than throwing.
                File.WriteAllBytes(Path.Combine(root, "bad.bin"), new byte[] { 0, 0xFF, 0xFF, 0xFF, 0xFF });
                Assert.False(compressor.DecompressFile(Path.Combine(root, "bad.bin"), Path.Combine(root, "bad")));

                NmComparer comparer = new NmComparer();
                // a file open elsewhere for reading is still compared
                using (new FileStream(Path.Combine(src, "NM_Launch.exe"), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    Assert.Equal(NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY, comparer.CompareDirs(src, dst).Results);
                }
                // Changing "16" to "17" keeps the length the same, so only the content hash can
                // catch the change.
                File.WriteAllText(Path.Combine(dst, "codeplug", "site.cpg"), "channels 1-17");
                Assert.Equal(NmComparerReport.ReportResults.FILE_HASH_MISMATCH, comparer.CompareDirs(src, dst).Results);

                // Fields are compared as numbers: 10 > 9 in the third field, although "10" sorts
                // before "9" as text.
                Assert.True(comparer.IsVersionEqualOrGreater("1.3.10.0", "1.3.9.5"));
                // The second field, 3 < 4, decides the result before any later field is looked at.
                Assert.False(comparer.IsVersionEqualOrGreater("1.3.28.0", "1.4.0.0"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// Writes a type byte, the bytes 2 and 5, a 16-bit 40 and a 32-bit file size of 4096. The
        /// enhanced and Paradise types also get a byte 1, the CRC-32 of the payload and a CRC-16.
        /// The payload comes last, and the position is rewound so the factory reads from the start.
        /// </summary>
        private static MemoryStream OtaFile(int fileType, params byte[] rest)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte)fileType);
            ms.WriteByte(2);
            ms.WriteByte(5);
            ByteShift.PutUint16(40, ms);
            ByteShift.PutUint32(4096, ms);
            if (fileType == ObFirmwareFileMatrixEnhanced.FILE_TYPE || fileType == ObFirmwareFileParadise.FILE_TYPE)
            {
                ms.WriteByte(1);
                ByteShift.PutUint32(ByteShift.GetCrc32(rest), ms);
                // ToArray covers every byte written so far, so the CRC-16 also covers the CRC-32
                // just before it.
                ByteShift.PutUint16(ByteShift.GetCrc16CCITT(ms.ToArray()), ms);
            }
            ms.Write(rest, 0, rest.Length);
            ms.Position = 0;
            return ms;
        }

        [Fact]
        public void OtaFactoryReadsEachKnownFileKind()
        {
            ObOtaFileFactory factory = new ObOtaFileFactory();
            Assert.Equal(4096, Assert.IsType<ObFirmwareFileMatrix>(factory.Read(OtaFile(1))).FileHeader.FileSize);
            // Bytes 0x12 and 0x30 giving 0x123 means the id takes all of the first byte and the
            // high nibble of the second: 0x120 | 0x3.
            Assert.Equal(0x123, Assert.IsType<ObNetFrequencyFile>(factory.Read(OtaFile(2, 0x12, 0x30))).FileNetworkId);
            byte[] image = { 1, 2, 3, 4, 5, 6 };
            Assert.True(Assert.IsType<ObFirmwareFileMatrixEnhanced>(factory.Read(OtaFile(10, image))).IsAllCrcValid());
            Assert.True(Assert.IsType<ObFirmwareFileParadise>(factory.Read(OtaFile(17, image))).IsAllCrcValid());
            // An unknown type yields null rather than an exception.
            Assert.Null(factory.Read(OtaFile(3)));
        }

        /// <summary>
        /// Mono's WCF has no client channel for NetNamedPipeBinding (see README, "Library jobs").
        /// </summary>
        public sealed class NamedPipeFactAttribute : FactAttribute
        {
            public NamedPipeFactAttribute()
            {
                // The Mono.Runtime type exists only on Mono, and setting Skip makes xUnit report
                // the test as skipped.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    Skip = "Mono: \"Channel type IDuplexSessionChannel is not supported\" for a named pipe client";
                }
            }
        }

        [NamedPipeFact]
        public void LaunchParametersGoFromHostToClientOverTheNamedPipe()
        {
            ManualResetEvent requested = new ManualResetEvent(false);
            using (NmLaunchCommHost host = new NmLaunchCommHost())
            using (NmLaunchCommClient client = new NmLaunchCommClient())
            {
                host.LaunchParameters = new NmLaunchParameters { EncryptedPassword = "9f86d081" };
                // Subscribing before Start ensures that a request cannot arrive unobserved.
                host.LaunchParametersRequested += (s, e) => requested.Set();
                Assert.True(host.Start());
                Assert.True(client.Connect());
                Assert.Equal("9f86d081", client.RequestLaunchParameters().EncryptedPassword);
                // The host-side event confirms that the client's request reached the host.
                Assert.True(requested.WaitOne(3000));
            }
        }

        [Fact]
        public void DebugLoggerWritesItsLinesToItsFileUntilStopped()
        {
            string path = Path.Combine(Path.GetTempPath(), DebugLogger.LOG_FILE_NAME);
            // The old log is removed first so that text from an earlier run cannot satisfy the
            // check.
            File.Delete(path);
            string line = "debug " + Guid.NewGuid();
            DebugLogger.GetInstance().WriteLn(line);
            // Polls for up to 50 × 100 ms = 5 s, because the line is not guaranteed to be in the
            // file when WriteLn returns.
            for (int i = 0; i < 50 && !(File.Exists(path) && File.ReadAllText(path).Contains(line)); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Contains(line, File.ReadAllText(path));

            DebugLogger.GetInstance().Stop();
            DebugLogger.GetInstance().WriteLn("after stop");
            // The pause gives any pending write time to land before checking that nothing was
            // written after Stop.
            Thread.Sleep(1500);
            Assert.DoesNotContain("after stop", File.ReadAllText(path));
        }
    }
}
