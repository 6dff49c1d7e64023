/*
 * Covers the user registration window in two ways. The first test runs it under Main against a
 * StandIn site and checks saves on the site's unit records. The rest build it with a null
 * connection and call its private validators, handlers and state through reflection. The helpers
 * Call, Get and Error read the form's non-public methods, fields and ErrorProvider text by name.
 * Without a connection, every check must stop before anything is sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using SollaTra.UserReg;
using XrtConfigurationTool;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Settings > Users against the stand-in site, then the rules of the user registration window
    /// on a window with no connection (nothing loaded, nothing sent).
    /// </summary>
    public class UserRegFormTests
    {
        static object Call(object o, string method, params object[] args)
        {
            // Reflection finds one non-public instance method by name. A wrong name gives null and
            // then a NullReferenceException on Invoke.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        static T Get<T>(UserRegForm f, string field)
        {
            return (T)typeof(UserRegForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
        }

        static string Error(UserRegForm f, string control)
        {
            // Returns the ErrorProvider's text for the control held in that field, or "" when the
            // control has no error.
            return Get<ErrorProvider>(f, "userRegError").GetError(Get<Control>(f, control));
        }

        [Fact]
        public void UsersListsTheSiteRecordsSavesThemOnTheSiteAndSearchesThem()
        {
            List<string> boxes = new List<string>();
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            using (Ui.AnswerMessageBox(DialogResult.Cancel, boxes))
            {
                Ui.Click(main, "usersToolStripMenuItem");
                UserRegForm ur = main.MdiChildren.OfType<UserRegForm>().Single();
                Assert.True(Ui.PumpUntil(() => ur.ChildListUsers.Rows.Count == site.Site.Units.Count));
                Assert.Equal(site.Site.Units.Values.Select(u => u.Alias).OrderBy(a => a),
                    ur.ChildListUsers.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Alias"].Value).OrderBy(a => a));

                // New User on the main tool strip, into which the window merged its own
                Ui.Click(main, "tsbtnNewUser");
                Get<TextBox>(ur, "txtUserAlias").Text = "Van 7";
                Get<TextBox>(ur, "txtEsn").Text = "037TJA4895";
                Get<Button>(ur, "btnUserSave").PerformClick();

                Assert.Empty(boxes);
                // The new user was saved under key 1, the id the window proposed, and with no box
                // raised.
                Assert.Equal("Van 7", site.Site.Units[MelderiaSu.MakeKey(1)].Alias);
                Assert.Equal("037TJA4895", ((MelderiaSu)site.Site.Units[MelderiaSu.MakeKey(1)]).SerialNo);

                // Another record clicked and saved, then Main's search box typed into letter by
                // letter until one row is left, and cleared
                DataGridView grid = ur.ChildListUsers;
                // Setting CurrentCell selects the Truck 12 row, which loads its details into the
                // edit boxes.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Alias"].Value == "Truck 12").Cells["Alias"];
                Get<TextBox>(ur, "txtUserNotes").Text = "Night shift crew";
                Get<Button>(ur, "btnUserSave").PerformClick();
                Assert.Equal("Night shift crew", site.Site.Units[MelderiaSu.MakeKey(102)].Notes);
                // The search runs on each change of text. "nig" matches only the notes just saved,
                // so notes are searched as well as aliases.
                foreach (string typed in new[] { "n", "ni", "nig" })
                {
                    ur.ChildSearchBox.Text = typed;
                }
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Truck 12", Get<TextBox>(ur, "txtUserAlias").Text);
                // a pattern character is searched for as it is
                ur.ChildSearchBox.Text = "[";
                // "[" matches no row and throws nothing.
                Assert.Equal(0, grid.Rows.Count);
                ur.ChildSearchBox.Text = "";
                Assert.Equal(site.Site.Units.Count, grid.Rows.Count);
                // After the search is cleared, every row is back and the edit boxes show the
                // selected row.
                Assert.Equal(grid.SelectedRows[0].Cells["Alias"].Value, Get<TextBox>(ur, "txtUserAlias").Text);

                // Closed, it leaves nothing in Main's tool strip
                ur.Close();
                Assert.Empty(Ui.Find<ToolStrip>(main, "toolStrip1").Items);
            }
        }

        [Fact]
        public void ValidatorsRefuseEmptyOutOfRangeAndMalformedFieldsAndNothingIsSaved()
        {
            using (UserRegForm f = new UserRegForm((MelderiaConnection)null))
            {
                // CreateUser puts the form into the New state that the id validator and SaveUser
                // work on.
                Call(f, "CreateUser");
                TextBox id = Get<TextBox>(f, "txtUserId");
                // The cases are empty, zero, one above the accepted maximum, and trailing
                // non-digits. Each is refused with an error beginning "Error: Value".
                foreach (string bad in new[] { "", "0", "16776352", "12a" })
                {
                    id.Text = bad;
                    Assert.False((bool)Call(f, "ValUserId"), bad);
                    Assert.StartsWith("Error: Value", Error(f, "txtUserId"));
                }
                // The highest accepted id, which clears the error.
                id.Text = "16776351";
                Assert.True((bool)Call(f, "ValUserId"));
                Assert.Equal("", Error(f, "txtUserId"));

                TextBox esn = Get<TextBox>(f, "txtEsn");
                foreach (string bad in new[] { "037tja4890", "037TIA4890", "037TJA489", "A37TJA4890" })
                {
                    esn.Text = bad;
                    Assert.False((bool)Call(f, "ValEsn"), bad);
                }
                // Spaces around an otherwise good ESN are accepted.
                esn.Text = " 037TJA4890 ";
                Assert.True((bool)Call(f, "ValEsn"));

                // A multigroup to use must exist
                Get<RadioButton>(f, "rbMultigroupIdUse").Checked = true;
                Get<TextBox>(f, "txtUserMultigroupId").Text = "50";
                Assert.False((bool)Call(f, "ValUserMultiGroupId"));
                // Loading a primary group with id 50 through AddDataRecord is enough for the same
                // multigroup id to pass.
                Call(f, "AddDataRecord", new MelderiaPrimaryGroup { Id = 50 });
                Assert.True((bool)Call(f, "ValUserMultiGroupId"));

                // The new user, its id out of range, is refused before anything is sent (with no
                // connection, sending would throw)
                id.Text = "0";
                Call(f, "SaveUser");
                Assert.StartsWith("Error: Value out of range.", Error(f, "txtUserId"));
                // The state stays New, because SaveUser stopped at the id check.
                Assert.Equal("New", Get<object>(f, "us").ToString());
            }
        }

        [Fact]
        public void EditsMakeTheRecordDirtyUntilUndoneAndClosingDirtyAsks()
        {
            using (UserRegForm f = new UserRegForm((MelderiaConnection)null))
            {
                MelderiaSu su = new MelderiaSu { Id = 101, Alias = "Base Station", SerialNo = "037TJA4890", Priority = 7 };
                // Loading a record sets the state to Clean and fills the edit boxes from it.
                Call(f, "UpdateUserDetails", su);
                Button save = Get<Button>(f, "btnUserSave");
                TextBox alias = Get<TextBox>(f, "txtUserAlias");
                Assert.Equal("Clean", Get<object>(f, "us").ToString());

                alias.Text = "Base";
                Assert.Equal("Dirty", Get<object>(f, "us").ToString());
                Assert.True(save.Enabled);
                Assert.False(Get<Button>(f, "btnUserDelete").Enabled);
                // Typing the original alias back makes the record Clean again, so dirtiness
                // compares against the loaded values rather than counting edits.
                alias.Text = "Base Station";
                Assert.Equal("Clean", Get<object>(f, "us").ToString());
                Assert.False(save.Enabled);

                // The status button marks the record Dirty even though no text box changed.
                Call(f, "btnUserStatusDisable_Click", null, null);
                Assert.Equal("Dirty", Get<object>(f, "us").ToString());

                List<string> boxes = new List<string>();
                Ui.AnswerMessageBox(DialogResult.No, boxes);
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // The handler is invoked directly with fresh event args. Answering No to the
                // unsaved-changes box sets Cancel, so the form would stay open.
                Call(f, "UserRegForm_FormClosing", null, closing);
                Assert.Equal(new[] { "Changes have not been saved!" }, boxes);
                Assert.True(closing.Cancel);
            }
        }

        [Fact]
        public void NewIdsAreTheLowestFreeAndGroupsShareTheirIdsWithMultigroups()
        {
            using (UserRegForm f = new UserRegForm((MelderiaConnection)null))
            {
                // The users hold ids 1, 2 and 4. The groups hold 1 and 3, and the primary group
                // holds 2.
                foreach (MelderiaUnitRecord r in new MelderiaUnitRecord[] {
                    new MelderiaSu { Id = 1 }, new MelderiaSu { Id = 2 }, new MelderiaSu { Id = 4 },
                    new MelderiaGroup { Id = 1 }, new MelderiaPrimaryGroup { Id = 2 }, new MelderiaGroup { Id = 3 } })
                {
                    Call(f, "AddDataRecord", r);
                }
                // The lowest id missing among users is 3. Groups and primary groups together fill
                // 1 to 3, so the next group id is 4.
                Assert.Equal("3", Call(f, "GenNewUserId"));
                Assert.Equal("4", Call(f, "GenNewGroupId"));

                TextBox groupId = Get<TextBox>(f, "txtGroupId");
                groupId.Text = "2";
                // 2 belongs to the primary group, so a plain group may not take it.
                Assert.False((bool)Call(f, "ValUniqueGroupId", groupId));
                groupId.Text = "4";
                Assert.True((bool)Call(f, "ValUniqueGroupId", groupId));
            }
        }
    }
}
