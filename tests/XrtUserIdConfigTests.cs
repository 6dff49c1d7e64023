/*
 * Drives the pool-id window against a StandIn site, listing, sorting, selecting and saving echo
 * users, and checks the site's records after each save. The ListView events are raised through
 * reflection to act as a user's clicks. Separate tests run EchoUser's binary encode and decode for
 * three site versions, and the talk-path range parser and writer in AdccConfiguration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NnmMessaging.Adcc;
using XrtConfigurationTool;
using XrtConfigurationTool.Config;
using Xunit;

namespace Tests
{
    public class XrtUserIdConfigTests
    {
        static void Raise(ListView list, string on, EventArgs e)
        {
            // ListView's protected On* methods are invoked by reflection to raise the event as
            // real input would.
            typeof(ListView).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { e });
        }

        /// <summary>A user's click on the row: it becomes the selected one, then the list's Click.</summary>
        static void Click(ListView list, ListViewItem item)
        {
            item.Selected = true;
            Raise(list, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void WindowListsTheSiteEchoUsersAndSavesANewOneToTheSite()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                Ui.Click(main, "poolIDConfigurationToolStripMenuItem");
                XrtUserIdConfig form = main.MdiChildren.OfType<XrtUserIdConfig>().Single();
                ListView list = Ui.Find<ListView>(form, "lstUser");
                // The site holds two echo users, and the wait ends when both rows are listed.
                Assert.True(Ui.PumpUntil(() => list.Items.Count == 2));
                // the site lists them unsorted; the window sorts by username
                Assert.Equal(new[] { "dispatch", "operator" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                // operator clicked, the list sorted by username the other way round, then dispatch
                // clicked, where operator stood before the sort
                Click(list, list.Items[1]);
                // A click on column 0 reverses the username sort, so index 1 now holds dispatch.
                Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "operator", "dispatch" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Click(list, list.Items[1]);
                // The second click selects dispatch by its new index, and the edit boxes follow
                // the selection rather than the old position.
                Assert.Equal("dispatch", Ui.Find<TextBox>(form, "txtUsername").Text);

                Ui.Find<Button>(form, "btnNew").PerformClick();
                // New proposes id 2 for the record to be created.
                Assert.Equal("2", Ui.Find<TextBox>(form, "txtUserId").Text);
                Ui.Find<TextBox>(form, "txtUsername").Text = "console";
                Ui.Find<TextBox>(form, "txtUserPassword").Text = "cons#le1";
                Ui.Find<TextBox>(form, "txtMaxTalkpaths").Text = "3";
                Ui.Find<TextBox>(form, "txtGroupTalkpaths").Text = "110-112";
                List<string> prompts = new List<string>();
                // The reboot prompt is answered No, and the record must still be saved on the
                // site.
                Ui.AnswerMessageBox(DialogResult.No, prompts);
                Ui.Find<Button>(form, "btnSave").PerformClick();

                Assert.Equal(new[] { "Reboot Required" }, prompts);
                EchoUser saved = site.Site.EchoUsers.Single(u => u.Username == "console");
                Assert.Equal(2, saved.Id);
                Assert.Equal(3, saved.MaxTalkpaths);
                // The range text is stored and read back unchanged.
                Assert.Equal("110-112", saved.GetGrouptalkpaths());
                Assert.Equal(3, site.Site.EchoUsers.Count);
            }
        }

        [Fact]
        public void FieldsOutOfRangeAreRefusedAndNothingIsSent()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                Ui.Click(main, "poolIDConfigurationToolStripMenuItem");
                XrtUserIdConfig form = main.MdiChildren.OfType<XrtUserIdConfig>().Single();
                ListView list = Ui.Find<ListView>(form, "lstUser");
                Assert.True(Ui.PumpUntil(() => list.Items.Count == 2));

                // operator still selected when New is clicked
                Click(list, list.Items[1]);
                Ui.Find<Button>(form, "btnNew").PerformClick();
                Ui.Find<TextBox>(form, "txtUsername").Text = "Operator";     // taken, whatever the case
                Ui.Find<TextBox>(form, "txtUserPassword").Text = "abcde";    // no symbol
                Ui.Find<TextBox>(form, "txtMaxTalkpaths").Text = "7";        // 2 + 1 + 7 is over the site's 8
                Ui.Find<TextBox>(form, "txtGroupTalkpaths").Text = "1-x";
                // All four fields are wrong at once, so a single save must mark every one of them.
                Ui.Find<Button>(form, "btnSave").PerformClick();

                ErrorProvider errors = (ErrorProvider)typeof(XrtUserIdConfig).GetField("errProv", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                foreach (string box in new[] { "txtUsername", "txtUserPassword", "txtMaxTalkpaths", "txtGroupTalkpaths" })
                {
                    Assert.NotEqual("", errors.GetError(Ui.Find<TextBox>(form, box)));
                }
                // The site still holds its two users, so nothing was sent.
                Assert.Equal(2, site.Site.EchoUsers.Count);
            }
        }

        [Fact]
        public void EchoUserListEncodesAndDecodesBackForEachSiteVersion()
        {
            // Each version encodes the same user twice into one stream, then decodes twice from
            // the start.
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
                // AllCallEnable comes back true only from R01_05_00 on, and IsDataPathRegAuth only
                // from R02_01_00 on. Older versions return false after decoding.
                Assert.Equal(version >= EchoUser.XRT_VERSION_9000_R01_05_00, back.AllCallEnable);
                Assert.Equal(version >= EchoUser.XRT_VERSION_9000_R02_01_00, back.IsDataPathRegAuth);
                // "5,1-3" comes back sorted as "1-3,5".
                Assert.Equal("1-3,5", back.GetGrouptalkpaths());
                Assert.Equal("", back.GetPrivateTalkpaths());

                // the second record starts where the first ended
                EchoUser second = new EchoUser();
                second.VersionNum = version;
                second.Decode(ms);
                Assert.Equal("dispatch", second.Username);
                // The stream is read to its end, so each decode consumed exactly the bytes one
                // encode wrote.
                Assert.Equal(ms.Length, ms.Position);
            }
        }

        [Fact]
        public void TalkPathRangesAreReadAndWrittenInOrder()
        {
            // Ranges expand inclusively and keep the order of the text.
            Assert.Equal(new List<int> { 1, 2, 3, 10, 19, 20, 21 }, AdccConfiguration.GetIntegerRange("1-3,10,19-21"));
            // A reversed range gives no values.
            Assert.Empty(AdccConfiguration.GetIntegerRange("5-3"));
            // Zero and 16776352 are both dropped, which leaves an empty list.
            Assert.Empty(AdccConfiguration.GetIntegerRange("0,16776352"));
            // A non-number inside a range throws FormatException.
            Assert.Throws<System.FormatException>(() => AdccConfiguration.GetIntegerRange("1-a"));

            // The input is sorted first, so 23 ends up in the last run, 19-23.
            Assert.Equal("1-6,10,19-23", AdccConfiguration.GetRangeString(new List<int> { 23, 1, 2, 3, 4, 5, 6, 10, 19, 20, 21, 22 }));
            // A run of two is written as two single values, and only runs of three or more, like
            // 1-3 below, become a range.
            Assert.Equal("5,6", AdccConfiguration.GetRangeString(new List<int> { 5, 6 }));
            Assert.Equal("1-3,7", AdccConfiguration.GetRangeString(new List<int> { 1, 2, 3, 7 }));
        }
    }
}
