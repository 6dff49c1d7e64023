using System;
using System.Windows.Forms;
using NnmMessaging;
using ConnectPlusI18N;

namespace XrtConfigurationTool
{
	static class Program
	{
		public static string LangSubDir = "Language\\";
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool translatorInitialized = false;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// The translator must exist before any form is built, since forms call
			// Translator.Lang.Translate when they load.
			try
			{
				Translator.Lang = new CpLang(CommonPaths.LangPackPath);
				translatorInitialized = true;
			}
			catch (CpLang.NoLangPack)
			{
				string message = string.Format("No Language Pack could be found for the {0} application. Please reinstall the application and try again.", Application.ProductName);
				MessageBox.Show(message, "No Language Pack Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				System.Windows.Forms.Application.Exit();
			}
			catch (Exception)
			{
				// Handle any unspecified errors that might have taken place.
				string message = string.Format("There was an error parsing the Language Pack for the {0} application. Please reinstall the application and try again.", Application.ProductName);
				MessageBox.Show(message, "No Language Pack Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				System.Windows.Forms.Application.Exit();
			}

			// The main window is opened only when the language pack loaded; otherwise the
			// application ends after the warning has been shown.
			// Main closes itself in its constructor when the command-line arguments are wrong.
			Main main = translatorInitialized ? new Main(args) : null;
			if (main != null && !main.IsDisposed)
				System.Windows.Forms.Application.Run(main);
			else
				System.Windows.Forms.Application.Exit();

			}
		}
	}
