using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ConnectPlusI18N;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's English pack (every file of SollaTra/Language) against the built code:
    /// every "@" key that a built source file passes to Lang.Get or GetCSharpGenerated, or puts in
    /// a Text that Lang.Translate meets, must be in the pack, so none reaches the screen as a key.
    /// </summary>
    public class LanguagePackTests
    {
        static readonly Regex[] KeyUses =
        {
            new Regex("Lang\\.Get\\(\\s*\"(@[^\"]+)\""),
            new Regex("\\w*Text\\s*=\\s*\"(@[^\"]+)\""),
        };
        static readonly Regex Generated = new Regex("GetCSharpGenerated\\(\\s*\"([^\"]+)\"");

        /// <summary>The .cs files a project compiles: all under it, less its Compile Remove lines.</summary>
        static IEnumerable<string> BuiltSources(string project)
        {
            string dir = Path.GetDirectoryName(project);
            List<string> removed = XDocument.Load(project).Descendants("Compile")
                .Select(c => (string)c.Attribute("Remove")).Where(r => r != null)
                .Select(r => Path.Combine(dir, r.Replace('\\', Path.DirectorySeparatorChar))).ToList();
            return Directory.GetFiles(dir, "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar))
                .Where(f => !removed.Any(r => r.EndsWith("**") ? f.StartsWith(r.Substring(0, r.Length - 2)) : f == r));
        }

        [Fact]
        public void EveryKeyTheBuiltCodeUsesIsInThePack()
        {
            CpLang lang = new CpLang(Ui.PackFolder);
            List<string> missing = new List<string>();
            foreach (string project in new[] { "NnmMessaging/NnmMessaging.csproj", "SollaTra/XrtConfigurationTool.csproj" })
            {
                foreach (string file in BuiltSources(Path.Combine(Ui.RepoRoot, project)))
                {
                    string text = File.ReadAllText(file);
                    IEnumerable<string> keys = KeyUses.SelectMany(r => r.Matches(text).Cast<Match>())
                        .Select(m => m.Groups[1].Value)
                        .Concat(Generated.Matches(text).Cast<Match>().Select(m => "@" + CpLang.CSHARP_GENERATED_PREFIX + m.Groups[1].Value));
                    missing.AddRange(keys.Where(k => lang.Get(k) == k).Select(k => k + " (" + Path.GetFileName(file) + ")"));
                }
            }
            Assert.Empty(missing.Distinct());
        }

        [Fact]
        public void NoKeyStandsTwiceInThePackFolder()
        {
            var keys = Directory.GetFiles(Ui.PackFolder)
                .SelectMany(f => File.ReadAllLines(f).Skip(1).Where(l => l.Contains("|"))
                    .Select(l => new { Key = l.Split('|')[0].Trim(), File = Path.GetFileName(f) }));
            Assert.Empty(keys.GroupBy(k => k.Key).Where(g => g.Count() > 1)
                .Select(g => g.Key + " in " + string.Join(", ", g.Select(k => k.File))));
        }
    }
}
