/*
 * Round-trips a login event through the version 1 event file encoder and the parser picked from
 * the file's header, and checks that an unrecognised header yields no parser.
 */
using System.Collections.Generic;
using System.IO;
using NnmMessaging.EventLog;
using Xunit;

namespace Tests
{
    public class EventLogFileTests
    {
        [Fact]
        public void EntryWrittenIsReadBackThroughTheParserTheHeaderNames()
        {
            MelderiaLoginEvent login = new MelderiaLoginEvent();
            login.TimeStamp = 1234567890123L;
            login.userName = "admin";

            MemoryStream file = new MemoryStream();
            new MelderiaEventFactoryVersion1().Encode(new List<MelderiaEvent> { login }, file);
            // Rewinds so GetEventParser reads the header from the start; DecodeEvent then carries
            // on from where that read left off.
            file.Position = 0;

            MelderiaEventFactory parser = MelderiaEventFactoryFactory.GetEventParser(file);
            Assert.IsType<MelderiaEventFactoryVersion1>(parser);

            MelderiaLoginEvent back = Assert.IsType<MelderiaLoginEvent>(parser.DecodeEvent(file));
            Assert.Equal(1234567890123L, back.TimeStamp);
            Assert.Equal("admin", back.userName);
            // A null from DecodeEvent marks that no events remain.
            Assert.Null(parser.DecodeEvent(file));
        }

        [Fact]
        public void FileOfAnUnknownEncoderVersionHasNoParser()
        {
            MemoryStream file = new MemoryStream(new byte[] { 0xDA, 0x7A, 0xBA, 0x53, 9, 0, 0 });
            // An unrecognised header gives null, not an exception.
            Assert.Null(MelderiaEventFactoryFactory.GetEventParser(file));
        }
    }
}
