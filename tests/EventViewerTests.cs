/*
 * Checks the event log viewer in two ways. The first goes through Main against a StandIn site to
 * download, save to the archive, reopen and clear. The second drives EventDataMgr directly over a
 * log file built by MakeLog. EventDataMgr's rows only appear after pumping or after a completion
 * event, so every check waits with Ui.PumpUntil or on a ManualResetEvent before reading. Rows are
 * identified by their formatted timestamp, which Time(i) reproduces for event i, so each assert
 * checks both a row's content and its position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NnmMessaging.EventLog;
using NnmMessaging.Util;
using SollaTra.EventLogViewer;
using XrtConfigurationTool;
using Xunit;

namespace Tests
{
    public class EventViewerTests
    {
        /// <summary>
        /// Every generated timestamp and every expected Time(i) string derives from this one UTC
        /// value.
        /// </summary>
        static readonly DateTime Day0 = new DateTime(2014, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A log file in the library's format: n events, one every 6 hours from Day0, Login events
        /// (user "u" + index) with a Reboot every third.
        /// </summary>
        static string MakeLog(int n)
        {
            List<MelderiaEvent> events = new List<MelderiaEvent>();
            for (int i = 0; i < n; i++)
            {
                // i % 3 == 2 makes events 2, 5 and 8 Reboots and the rest Logins, so n = 9 gives 6
                // Logins and 3 Reboots, the split the sort test relies on.
                MelderiaEvent e = i % 3 == 2 ? (MelderiaEvent)new MelderiaRebootEvent() : new MelderiaLoginEvent { userName = "u" + i.ToString("D2") };
                // Event i is stamped Day0 plus 6·i hours, so four events fall on each day; for
                // example, i = 4 is at 24 h and i = 7 at 42 h.
                e.TimeStamp = (long)DateTimeHelper.DateTimeToUnixTimestamp(Day0.AddHours(6 * i));
                events.Add(e);
            }
            string path = Path.GetTempFileName();
            using (FileStream f = File.Create(path))
            {
                // Written with the version 1 factory, the format EventDataMgr is expected to read.
                new MelderiaEventFactoryVersion1().Encode(events, f);
            }
            return path;
        }

        static EventDataMgr StartMgr(string path)
        {
            Ui.LoadPack();
            EventDataMgr mgr = new EventDataMgr(path);
            mgr.Start();
            // Start returns before rows are ready, so the pump waits for a row count and a
            // non-empty first cell, because RetrieveElement can return an empty string.
            Assert.True(Ui.PumpUntil(() => mgr.RowCount > 0 && mgr.RetrieveElement(0, 0) != ""));
            return mgr;
        }

        static string Time(int i)
        {
            // The same pattern the viewer's time column uses, with a 12-hour clock and
            // milliseconds, so the strings compare directly.
            return Day0.AddHours(6 * i).ToString("MM/dd/yyyy hh:mm:ss:fff tt");
        }

        [Fact]
        public void ViewerDownloadsAndShowsTheSitesEvents()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                Ui.Click(main, "eventLogsToolStripMenuItem");
                NewEventViewer viewer = main.MdiChildren.OfType<NewEventViewer>().Single();
                Ui.Press(viewer, "btnDownloadEventLogs");

                // The grid is expected in ascending time order, so the site's events are sorted
                // the same way and then compared column by column as time, title and details.
                List<MelderiaEvent> events = site.Site.EventLogEvents.OrderBy(e => e.TimeStamp).ToList();
                DataGridView grid = (DataGridView)viewer.Controls.Find("dgvEventDetails", true)[0];
                Assert.True(Ui.PumpUntil(() => grid.RowCount == events.Count && (string)grid[0, 0].Value != ""));
                for (int i = 0; i < events.Count; i++)
                {
                    Assert.Equal(DateTimeHelper.JavaTimeToDateTime(events[i].TimeStamp).ToString("MM/dd/yyyy hh:mm:ss:fff tt"), grid[0, i].Value);
                    Assert.Equal(events[i].Title, grid[1, i].Value);
                    Assert.Equal(events[i].Details, grid[2, i].Value);
                }
            }
        }

        [Fact]
        public void DownloadSavedToTheArchiveLoadsBackAndClearingEmptiesTheSite()
        {
            // Main.myPath is static, so it is pointed at a unique temp directory for the archive
            // and restored at the end.
            string myPath = Main.myPath;
            Main.myPath = Path.Combine(Path.GetTempPath(), "xrt-ev-" + Guid.NewGuid().ToString("N"));
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                Ui.Click(main, "eventLogsToolStripMenuItem");
                NewEventViewer viewer = main.MdiChildren.OfType<NewEventViewer>().Single();
                Control saveButton = viewer.Controls.Find("btnSaveEvents", true)[0];
                Ui.Press(viewer, "btnDownloadEventLogs");
                DataGridView grid = (DataGridView)viewer.Controls.Find("dgvEventDetails", true)[0];
                // Save is pressed only once the grid holds every site event and the button has
                // become enabled.
                Assert.True(Ui.PumpUntil(() => grid.RowCount == site.Site.EventLogEvents.Count && saveButton.Enabled));
                Ui.Press(viewer, "btnSaveEvents");
                // Saving writes exactly one archive file under the redirected path.
                Assert.Single(EventArchiver.GetAllFileNames());

                // Set before btnFileManager is pressed, this hook selects the first archive in the
                // list and opens it.
                Ui.WhenShown<EventFileManager>(f =>
                {
                    ((ListView)f.Controls.Find("lvFiles", true)[0]).Items[0].Selected = true;
                    Ui.Press(f, "btnOpen");
                });
                Ui.Press(viewer, "btnFileManager");
                Control archiveCount = viewer.Controls.Find("lblArchiveCount", true)[0];
                // The archive count equals the site's event count, showing that the saved file
                // loaded back whole.
                Assert.True(Ui.PumpUntil(() => archiveCount.Text == site.Site.EventLogEvents.Count.ToString()));

                // Yes confirms the clear question.
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Press(viewer, "btnClearEventLogs");
                Assert.Empty(site.Site.EventLogEvents);
                // a second clear finds nothing to clear and says so
                List<string> boxes = new List<string>();
                Ui.AnswerMessageBox(DialogResult.OK, boxes);
                Ui.Press(viewer, "btnClearEventLogs");
                Assert.Equal(new[] { "Error" }, boxes);
            }
            Directory.Delete(Main.myPath, true);
            Main.myPath = myPath;
        }

        [Fact]
        public void RowsReadAcrossPagesInAnyOrderAreTheRowsOfTheFile()
        {
            // Each requested row must return its own timestamp, whatever rows were read before it.
            EventDataMgr mgr = StartMgr(MakeLog(70));
            Assert.Equal(70, mgr.RowCount);
            // forward through three pages, back to the start, then jumps that replace cached pages
            int[] rows = { 0, 29, 30, 45, 61, 69, 59, 31, 3, 0, 66, 12, 40 };
            foreach (int row in rows)
            {
                Assert.Equal(Time(row), mgr.RetrieveElement(row, (int)EVENT_DATA_COLUMNS.COL_TIMESTAMP));
            }
            // Row 70 is one past the end and returns an empty string rather than throwing.
            Assert.Equal("", mgr.RetrieveElement(70, 0));
        }

        [Fact]
        public void SortingByColumnAndOrderReordersTheRows()
        {
            string path = MakeLog(9);
            EventDataMgr mgr = StartMgr(path);
            // rows start in time order; the time column's order flips it
            mgr.ChangeSortOrder(EVENT_SORT_ORDERS.DESCENDING);
            // Only the order changes while the column stays as time, so row 0 becomes event 8 and
            // row 8 becomes event 0.
            Assert.True(Ui.PumpUntil(() => mgr.RetrieveElement(0, 0) == Time(8)));
            Assert.Equal(Time(0), mgr.RetrieveElement(8, 0));

            // by type: Login rows (6) before Reboot rows (3), each type kept in time order; the log
            // may be open elsewhere for reading
            using (File.OpenRead(path))
            {
                mgr.ChangeSortColumn(EVENT_DATA_COLUMNS.COL_EVENTTYPE, EVENT_SORT_ORDERS.ASCENDING);
                // Event 0 is the earliest Login, so it heads the ascending type order.
                Assert.True(Ui.PumpUntil(() => mgr.RetrieveElement(0, 0) == Time(0)));
            }
            string login = mgr.RetrieveElement(0, 1);
            string reboot = mgr.RetrieveElement(8, 1);
            Assert.NotEqual(login, reboot);
            // Expected order is the Logins 0, 1, 3, 4, 6 and 7, then the Reboots 2, 5 and 8, each
            // group ascending by time; the two titles are read from rows 0 and 8 rather than
            // written out.
            int[] expected = { 0, 1, 3, 4, 6, 7, 2, 5, 8 };
            for (int row = 0; row < 9; row++)
            {
                Assert.Equal(Time(expected[row]), mgr.RetrieveElement(row, 0));
                Assert.Equal(row < 6 ? login : reboot, mgr.RetrieveElement(row, 1));
            }

            // details descending
            ManualResetEvent indexed = new ManualResetEvent(false);
            // Subscribed before the sort change so that the IndexingCompleted it raises cannot be
            // missed; the row pump after it still waits for the first cell to fill.
            mgr.IndexingCompleted += (s, e) => indexed.Set();
            mgr.ChangeSortColumn(EVENT_DATA_COLUMNS.COL_DETAILS, EVENT_SORT_ORDERS.DESCENDING);
            Assert.True(indexed.WaitOne(10000));
            Assert.True(Ui.PumpUntil(() => mgr.RetrieveElement(0, 0) != ""));
            List<string> details = new List<string>();
            for (int row = 0; row < 9; row++)
                details.Add(mgr.RetrieveElement(row, 2));
            // The expected order is the details column sorted with the default string comparer and
            // then reversed, and the manager's descending sort must match it.
            List<string> sorted = new List<string>(details);
            sorted.Sort();
            sorted.Reverse();
            Assert.Equal(sorted, details);
        }

        [Fact]
        public void NarrowingToADateRangeShowsAndExportsOnlyThatRange()
        {
            EventDataMgr mgr = StartMgr(MakeLog(12));
            // a range before the first event shows nothing
            Assert.True(mgr.ChangeScope(Day0.AddDays(-5), Day0.AddDays(-4)));
            Assert.True(Ui.PumpUntil(() => mgr.RowCount != 12));
            Assert.Equal(0, mgr.RowCount);

            // events 4..7 fall on 2014-01-02
            Assert.True(mgr.ChangeScope(Day0.AddDays(1), Day0.AddDays(1).AddHours(23)));
            Assert.True(Ui.PumpUntil(() => mgr.RowCount == 4));
            for (int row = 0; row < 4; row++)
                Assert.Equal(Time(4 + row), mgr.RetrieveElement(row, 0));

            string csv = Path.GetTempFileName();
            ManualResetEvent exported = new ManualResetEvent(false);
            mgr.CSVExportCompleted += (s, e) => exported.Set();
            // Only the four rows in scope are written.
            mgr.ExportCurrentEventsToCSV(csv);
            Assert.True(exported.WaitOne(10000));
            // the file is closed just after the completion event
            Assert.True(Ui.PumpUntil(() => File.ReadAllLines(csv).Length == 5));
            string[] lines = File.ReadAllLines(csv);
            Assert.StartsWith(Time(4) + ",", lines[1]);
            Assert.StartsWith(Time(7) + ",", lines[4]);

            // a range after the last event shows nothing
            Assert.True(mgr.ChangeScope(Day0.AddDays(10), Day0.AddDays(11)));
            // The range starts after the last event, event 11 at 66 h, so the view empties.
            Assert.True(Ui.PumpUntil(() => mgr.RowCount == 0));
        }
    }
}
