using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ConnectPlusI18N;
using NnmMessaging;
using XrtConfigurationTool;

namespace Tests
{
    /// <summary>
    /// Shared helpers for the UI tests: the program's language pack, its main window built as
    /// Program builds it, pumping the message loop, finding menu and status items by name, and
    /// handling the modal dialogs a click opens.
    /// </summary>
    public static class Ui
    {
        /// <summary>The folder that holds XrtConfigurationTool.slnx.</summary>
        public static string RepoRoot
        {
            get
            {
                // CodeBase, not Location: the runner may run a shadow copy of the assembly.
                string dir = Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath);
                while (!File.Exists(Path.Combine(dir, "XrtConfigurationTool.slnx")))
                {
                    dir = Path.GetDirectoryName(dir);
                }
                return dir;
            }
        }

        public static string PackFolder
        {
            get { return Path.Combine(RepoRoot, "SollaTra", "Language"); }
        }

        /// <summary>Loads the program's English pack into Translator.Lang, as Program does.</summary>
        public static void LoadPack()
        {
            if (Translator.Lang == null)
            {
                Translator.Lang = new CpLang(PackFolder);
            }
        }

        /// <summary>Builds and shows Main with the given command-line arguments.</summary>
        public static Main OpenMain(params string[] args)
        {
            LoadPack();
            Main main = new Main(args);
            main.Show();
            PumpUntil(() => main.Visible);
            return main;
        }

        /// <summary>
        /// Main started with the command-line auto-connect to the stand-in (its token, socket,
        /// the extra arguments after), once it has logged in.
        /// </summary>
        public static Main OpenConnected(StandIn site, params string[] more)
        {
            string[] args = { site.Site.Tokens[0], site.Site.UserName, "0", "127.0.0.1", site.Port.ToString(), "false" };
            Main main = OpenMain(args.Concat(more).ToArray());
            Xunit.Assert.True(PumpUntil(() => LoggedIn(main)));
            return main;
        }

        /// <summary>Runs the message loop until the condition holds; false when the time ran out.</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Every item of the form's menu, tool and status strips, drop-downs included.</summary>
        public static IEnumerable<ToolStripItem> Items(Control form)
        {
            foreach (Control c in form.Controls)
            {
                ToolStrip strip = c as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem item in Flatten(strip.Items))
                    {
                        yield return item;
                    }
                }
            }
        }

        static IEnumerable<ToolStripItem> Flatten(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                {
                    foreach (ToolStripItem sub in Flatten(dropDown.DropDownItems))
                    {
                        yield return sub;
                    }
                }
            }
        }

        /// <summary>The strip item of the form with this designer name (e.g. "aboutToolStripMenuItem").</summary>
        public static ToolStripItem Item(Control form, string name)
        {
            return Items(form).First(i => i.Name == name);
        }

        /// <summary>
        /// The site's details are shown and the menus enabled (EnableMenus runs last, after the
        /// status bar is filled).
        /// </summary>
        public static bool LoggedIn(Main main)
        {
            return Item(main, "settingsToolStripMenuItem").Enabled;
        }

        /// <summary>Clicks a menu item as a user does.</summary>
        public static void Click(Control form, string name)
        {
            Item(form, name).PerformClick();
        }

        /// <summary>
        /// Runs the action on each form that matches, once it is shown (modal dialogs and message
        /// boxes included: it runs from the dialog's own message loop), for the first `times`
        /// such forms. The returned timer then stops; dispose it to give up waiting.
        /// </summary>
        public static System.Windows.Forms.Timer WhenShown(Func<Form, bool> match, Action<Form> action, int times = 1)
        {
            List<Form> handled = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && !handled.Contains(o) && match(o));
                if (f != null)
                {
                    handled.Add(f);
                    if (handled.Count == times)
                    {
                        timer.Stop();
                    }
                    action(f);
                }
            };
            timer.Start();
            return timer;
        }

        public static System.Windows.Forms.Timer WhenShown<T>(Action<T> action, int times = 1) where T : Form
        {
            return WhenShown(f => f is T, f => action((T)f), times);
        }

        /// <summary>Answers the next message boxes with the given result; their titles go to the list.</summary>
        public static System.Windows.Forms.Timer AnswerMessageBox(DialogResult result, List<string> titles = null, int times = 1)
        {
            return WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                if (titles != null)
                {
                    titles.Add(f.Text);
                }
                f.DialogResult = result;
            }, times);
        }

        /// <summary>The form's control of that designer name.</summary>
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Sets the text of the form's control of that designer name.</summary>
        public static void Type(Form form, string control, string text)
        {
            Find<Control>(form, control).Text = text;
        }

        /// <summary>Clicks the form's button of that designer name.</summary>
        public static void Press(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }
    }
}
