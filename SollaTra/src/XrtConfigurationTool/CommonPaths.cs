/*
 * Builds the application's folder and file paths once, on first use of the class: common
 * application data, then company name, then product name, with the language and help locations
 * beneath.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace XrtConfigurationTool
{
    public static class CommonPaths
    {
        // Common Paths        
        private static string CommonApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        private static string Manufacturer = Application.CompanyName;
        private static string ProductName = Application.ProductName;

        // Program Data Folder
        public static string ProgramDataPath = Path.Combine(CommonApplicationDataFolder, Manufacturer, ProductName);

        // Language Pack Folder
        public static string LangPackSubDirName = "Language";
        public static string LangPackPath = Path.Combine(ProgramDataPath, LangPackSubDirName);

        // Help File Folder
        private static string HelpFileSubDirName = "Help Files";
        private static string HelpFileFileName = "Help.html";
        public static string HelpFilePath = Path.Combine(ProgramDataPath, HelpFileSubDirName, HelpFileFileName);
    }
}
