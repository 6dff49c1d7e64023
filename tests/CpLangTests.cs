/*
 * Checks CpLang's lookup order using packs written to a temp folder, where each file's first line
 * names the language and later lines are key|text pairs.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using ConnectPlusI18N;
using Xunit;

namespace Tests
{
    public class CpLangTests
    {
        static string MakeFolder(params string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cplang-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            for (int i = 0; i < files.Length; i++)
            {
                File.WriteAllText(Path.Combine(dir, "pack" + i + ".txt"), files[i]);
            }
            return dir;
        }

        [Fact]
        public void UserLanguageFirstThenEnglishThenTheKeyItself()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            // A German culture selects the de file first; the culture is restored in finally so
            // other tests keep their own.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                CpLang lang = new CpLang(MakeFolder("en\n@Apple|Apple\n@Pear|Pear\n", "de\n@Apple|Apfel\n"));
                Assert.Equal("Apfel", lang.Get("@Apple"));
                Assert.Equal("Pear", lang.Get("@Pear"));
                // A key found in neither pack comes back as itself, and text without "@" is
                // returned unchanged.
                Assert.Equal("@Plum", lang.Get("@Plum"));
                Assert.Equal("plain text", lang.Get("plain text"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void EmptyFolderThrowsNoLangPack()
        {
            // With no files in the folder there is no pack to load, so the constructor throws.
            Assert.Throws<CpLang.NoLangPack>(() => new CpLang(MakeFolder()));
        }
    }
}
