using System.Collections.Generic;
using System.IO;
using NnmMessaging.Adcc;
using Xunit;

namespace Tests
{
    public class XrtUserIdConfigTests
    {
        [Fact]
        public void EchoUserListEncodesAndDecodesBackForEachSiteVersion()
        {
            foreach (ulong version in new ulong[] { 0x10100000000UL, EchoUser.XRT_VERSION_9000_R01_05_00, EchoUser.XRT_VERSION_9000_R02_01_00 })
            {
                EchoUser u = new EchoUser();
                u.VersionNum = version;
                u.Id = 70000;
                u.Username = "dispatch";
                u.UserPassword = "pa$$word";
                u.MaxTalkpaths = 3;
                u.BillingEnabled = true;
                u.AllCallEnable = true;
                u.IsDataPathRegAuth = true;
                u.SetGroupTalkpaths("5,1-3");
                u.SetPrivateTalkpaths("");

                MemoryStream ms = new MemoryStream();
                u.Encode(ms);
                u.Encode(ms);
                ms.Position = 0;

                EchoUser back = new EchoUser();
                back.VersionNum = version;
                back.Decode(ms);
                Assert.Equal(70000, back.Id);
                Assert.Equal("dispatch", back.Username);
                Assert.Equal("pa$$word", back.UserPassword);
                Assert.Equal(3, back.MaxTalkpaths);
                Assert.True(back.BillingEnabled);
                Assert.Equal(version >= EchoUser.XRT_VERSION_9000_R01_05_00, back.AllCallEnable);
                Assert.Equal(version >= EchoUser.XRT_VERSION_9000_R02_01_00, back.IsDataPathRegAuth);
                Assert.Equal("1-3,5", back.GetGrouptalkpaths());
                Assert.Equal("", back.GetPrivateTalkpaths());

                // the second record starts where the first ended
                EchoUser second = new EchoUser();
                second.VersionNum = version;
                second.Decode(ms);
                Assert.Equal("dispatch", second.Username);
                Assert.Equal(ms.Length, ms.Position);
            }
        }

        [Fact]
        public void TalkPathRangesAreReadAndWrittenInOrder()
        {
            Assert.Equal(new List<int> { 1, 2, 3, 10, 19, 20, 21 }, AdccConfiguration.GetIntegerRange("1-3,10,19-21"));
            Assert.Empty(AdccConfiguration.GetIntegerRange("5-3"));
            Assert.Empty(AdccConfiguration.GetIntegerRange("0,16776352"));
            Assert.Throws<System.FormatException>(() => AdccConfiguration.GetIntegerRange("1-a"));

            Assert.Equal("1-6,10,19-23", AdccConfiguration.GetRangeString(new List<int> { 23, 1, 2, 3, 4, 5, 6, 10, 19, 20, 21, 22 }));
            Assert.Equal("5,6", AdccConfiguration.GetRangeString(new List<int> { 5, 6 }));
            Assert.Equal("1-3,7", AdccConfiguration.GetRangeString(new List<int> { 1, 2, 3, 7 }));
        }
    }
}
