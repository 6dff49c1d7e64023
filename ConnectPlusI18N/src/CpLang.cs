/*
 * Translates WinForms UI text through key/value language packs read from a folder at construction.
 * RetreiveLanguagePack matches the current culture's language code against each file's first line
 * and fills two dictionaries: langPack for the current language and defaultLangPack for the
 * fallback language. Get is the single lookup used by every other method, including the
 * generated-key helpers and the recursive Translate walk over controls, menu items, tree nodes and
 * list columns. Text that is not an "@" key, or has no entry, is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.IO;
using System.Resources;
using System.Reflection;

namespace ConnectPlusI18N
{
    /// <summary>
    /// Holds the two dictionaries filled once by the constructor, after which lookups only read
    /// them.
    /// </summary>
    public class CpLang
    {

        /// <summary>
        /// Thrown by RetreiveLanguagePack, and so by the constructor, when neither dictionary
        /// received any entry.
        /// </summary>
        public class NoLangPack : Exception
        {
            public NoLangPack()
                : base()
            {
            }
        }

        /** システム自体が既定地域設定の言語に利用できない場合に、代わりに使用される既定地域設定の言語 */
        public const string DEFAULT_LANGUAGE = "en";

        /** キー：値ペアのキーの最初の文字 */
        public const string KEY_START_CHAR = "@";

        /** ControllerのTextを自動生成するためのキーの先頭文字列 */
        public const string CONTROLLER_GENERATED_PREFIX = "ControllerGenerated_";

        /// <summary>
        /// Prefix for keys built by GetCSharpGenerated, which, unlike GetControllerGenerated, keeps
        /// spaces in the text.
        /// </summary>
        public const string CSHARP_GENERATED_PREFIX = "CSharpGenerated_";


        /// <summary>
        /// Splits a culture name such as "ja-JP" so that only the language part is compared with a
        /// pack's first line.
        /// </summary>
        private const char COUNTRY_REGION_SEPARATOR = '-';

        /// <summary>
        /// Picks the first segment of the split culture name, e.g. "ja" from "ja-JP".
        /// </summary>
        private const int REGION_INDEX = 0;

        private const int KEY_POS = 0;
        private const int VAL_POS = 1;

        /** ランゲージパック補足言語（キー：値）モード（モード開始文字列：「@」） */
        private Dictionary<string, string> langPack =
                new Dictionary<string, string>();

        /** デフォルトのランゲージパック言語（キー：値）モード（モード開始文字列：「@」） */
        private Dictionary<string, string> defaultLangPack =
                new Dictionary<string, string>();

        /**
         * @param langPacksFolder
         *            ランゲージパックファイルが保存されたディレクトリのパス
         */
        public CpLang(string langPacksFolder)
        {
            // Any NoLangPack raised while loading propagates out of the constructor.
            RetreiveLanguagePack(langPacksFolder);
        }

        /** ControllerのTextを自動生成する */
        public String GetControllerGenerated(String controllerText)
        {
            // Null or empty input yields string.Empty rather than a key, since Get is never called
            // in that case.
            String ret = string.Empty;
            if (!string.IsNullOrEmpty(controllerText))
            {
                StringBuilder sb = new StringBuilder();
                // Spaces are removed before the key is built, e.g. "Save As" becomes the key
                // "@ControllerGenerated_SaveAs".
                String text = controllerText.Replace(" ", "");
                sb.Append(KEY_START_CHAR);
                sb.Append(CONTROLLER_GENERATED_PREFIX);
                sb.Append(text);
                // If the generated key has no entry, Get returns the key itself, prefix included.
                ret = Get(sb.ToString());
            }

            return ret;
        }
        public String GetCSharpGenerated(String text)
        {
            String ret = string.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(KEY_START_CHAR);
                sb.Append(CSHARP_GENERATED_PREFIX);
                sb.Append(text);
                ret = Get(sb.ToString());
            }

            return ret;
        }

        public String Get(String key)
        {
            String t = null;
            bool existsInlangPack = false;

            // Only text starting with "@" is looked up; any other text, such as already-translated
            // text, falls through and is returned as given.
            if (key.StartsWith(KEY_START_CHAR))
            {
                // The current-language pack wins, and defaultLangPack is consulted only when the
                // key is absent from it.
                existsInlangPack = langPack.TryGetValue(key, out t);

                if (!existsInlangPack)
                {
                    defaultLangPack.TryGetValue(key, out t);
                }
                if (t == null)
                {
                    t = null; // 訳されていない
                }
            }

            // A found value has its escaped newlines expanded, while an untranslated key is
            // returned verbatim with its "@".
            if (t != null)
            {
                // 訳語がある場合
                t = ReplaceNewLine(t);
            }
            else
            {
                // 訳語がない場合
                t = key;
            }

            return t;
        }

        private string ReplaceNewLine(string input)
        {
            string s = null;
            if (input != null)
            {
                // Replaces the two-character sequence backslash-n stored in pack files with the
                // platform newline.
                s = input.Replace("\\n", Environment.NewLine);
            }
            return s;
        }

        public void Translate(Control control)
        {
            // Recursively call this method
            foreach (Control childControl in control.Controls)
            {
                // Children are translated before the control's own Text, so the whole subtree is
                // covered in one call on a form.
                Translate(childControl);
            }

            // DateTimePicker is the only control whose Text is left untouched here.
            if (!(control is DateTimePicker))
            {
                control.Text = Get(control.Text);
            }

            // For MenuStrip, ToolStrip controls
            if (control is ToolStrip)
            {
                // MenuStrip and ToolStrip items are not in Controls, so they are walked separately
                // through their Items collection.
                ToolStrip tsControl = control as ToolStrip;
                foreach (ToolStripItem tsItem in tsControl.Items)
                {
                    TranslateToolStripItems(tsItem);
                }
            }


            if (control is TreeView)
            {
                // For TreeView
                for (int i = 0; i < ((TreeView)control).Nodes.Count; i++)
                {
                    // Tree nodes are reached through Nodes rather than Controls and need their own
                    // recursive walk.
                    TreeNode tn = ((TreeView)control).Nodes[i];

                    if (tn != null)
                    {
                        TranslateTreeNodes(tn);
                    }
                }
            }

            // For ListView
            if (control is ListView)
            {
                ListView lvControl = control as ListView;
                foreach (ColumnHeader chItem in lvControl.Columns)
                {
                    // Column headers are components, not controls, so their Text is set here
                    // directly.
                    chItem.Text = Get(chItem.Text);
                }
            }

            // For ContextMenuStrip
            if (control is ContextMenuStrip)
            {
                ContextMenuStrip cmsControl = control as ContextMenuStrip;
                foreach (ToolStripItem msItem in cmsControl.Items)
                {
                    TranslateToolStripItems(msItem);
                }
            }
            else if (control.ContextMenuStrip != null)
            {
                // A menu attached through the ContextMenuStrip property is not a child control, so
                // it is translated through a recursive call.
                Translate(control.ContextMenuStrip);
            }
        }

        private void TranslateToolStripItems(ToolStripItem tsItem)
        {
            // need to go through since the sub items can have sub items themselves!
            if (tsItem is ToolStripDropDownItem)
            {
                // Drop-down items may nest further, so recursion descends before the item's own
                // Text is replaced.
                ToolStripDropDownItem dropDownItem = (ToolStripDropDownItem)tsItem;
                foreach (ToolStripItem msItem in dropDownItem.DropDownItems)
                {
                    TranslateToolStripItems(msItem);
                }
            }

            tsItem.Text = Get(tsItem.Text);
        }

        private void TranslateTreeNodes(TreeNode tn)
        {
            // Child nodes are handled before the parent's Text, mirroring the order used for
            // controls.
            for (int i = 0; i < tn.Nodes.Count; i++)
            {
                TreeNode subTn = tn.Nodes[i];

                if (subTn != null)
                {
                    TranslateTreeNodes(subTn);
                }
            }

            tn.Text = Get(tn.Text);
        }

        public void RetreiveLanguagePack(string langPackFolder)
        {
            string currCultureString = CultureInfo.CurrentCulture.Name;
            string[] currCultureStrings = currCultureString.Split(COUNTRY_REGION_SEPARATOR);
            // Only the language part is compared; an invariant culture has an empty name, giving
            // an empty language code.
            string langCode = currCultureStrings[REGION_INDEX];

            if (Directory.Exists(langPackFolder))
            {
                // Each file's first line, trimmed, names the language the rest of that file
                // provides.
                string[] args = Directory.GetFiles(langPackFolder);
                bool foundSpecified = false;

                foreach (string file in args)
                {
                    using (StreamReader sr = new StreamReader(file))
                    {
                        string lang = sr.ReadLine().Trim();

                        if (lang.Equals(langCode) || lang.Equals(DEFAULT_LANGUAGE))
                        {
                            Dictionary<string, string> targetLangPack;
                            // When the current language is the default language, its file fills
                            // langPack, and defaultLangPack stays empty.
                            if (langCode.Equals(DEFAULT_LANGUAGE))
                            {
                                targetLangPack = langPack;
                            }
                            else if (langCode.Equals(lang))
                            {
                                targetLangPack = langPack;
                                foundSpecified = true;
                            }
                            else
                            {
                                targetLangPack = defaultLangPack;
                            }

                            while (!sr.EndOfStream)
                            {
                                string line = sr.ReadLine();
                                // Each entry is "key|value"; a value containing another "|" splits
                                // into more than two parts and the line is only written to the
                                // console.
                                string[] pair = line.Split('|');
                                if (pair.Count() == 2)
                                {
                                    // Keys are trimmed but values are kept as written; Add throws
                                    // ArgumentException if a key repeats within a dictionary,
                                    // including when this method runs a second time.
                                    targetLangPack.Add(pair[0].Trim(), pair[1]);
                                }
                                else
                                {
                                    Console.WriteLine("File broken:" + line);
                                }
                            }
                        }
                    }
                }
            }

            // A missing folder, or one with no matching file, leaves both dictionaries empty and
            // ends in NoLangPack.
            if (langPack.Count == 0
                    && defaultLangPack.Count == 0)
            {
                throw new NoLangPack();
            }
        }

        public static void SetDefaultCulture(CultureInfo culture)
        {
            Type type = typeof(CultureInfo);
            // Set it for the thread
            try
            {
                // Sets non-public static fields of CultureInfo by name through reflection, passing
                // the culture as both target and value.
                type.InvokeMember(
                    "s_userDefaultCulture",
                    BindingFlags.SetField | BindingFlags.NonPublic
                            | BindingFlags.Static, null, culture,
                    new object[] { culture });
                type.InvokeMember(
                    "s_userDefaultUICulture",
                    BindingFlags.SetField | BindingFlags.NonPublic
                            | BindingFlags.Static, null, culture,
                    new object[] { culture });
            }
            catch
            {
                // do nothing
            }

            // Set it for the AppDomain too
            try
            {
                // Any exception here is swallowed, and a failure on the first field of a pair also
                // skips the second, so the method itself does not throw from either block.
                type.InvokeMember(
                    "m_userDefaultCulture",
                    BindingFlags.SetField | BindingFlags.NonPublic
                            | BindingFlags.Static, null, culture,
                    new object[] { culture });
                type.InvokeMember(
                    "m_userDefaultUICulture",
                    BindingFlags.SetField | BindingFlags.NonPublic
                            | BindingFlags.Static, null, culture,
                    new object[] { culture });
            }
            catch
            {
                // do nothing
            }
        }

    }
}
