/*
 * Dialog that backs up and restores a site over one connection, with each step a request and
 * reply. Backup collects the config, the site list, the unit records and the optional SNMP
 * package, then writes them as length-prefixed sections into a GZip file. Restore reads the file
 * through RestoreMelderia and sends each part back in file order, stopping at the first refusal.
 * The two events let a subclass add its own sections to the file and send them back later. While
 * work runs the buttons are disabled, and progress goes to the status list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;

using Trident;

using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.FileXfer;

using static NnmMessaging.Translator;

namespace SollaTra.Backup
{
	/// <summary>
	/// Backs a site's settings up to a file and restores them from one. The file is a GZip stream of
	/// sections, each a 24-bit length and that many bytes: the config, the site list, the unit
	/// records and the SNMP package, then what a subclass adds when SmnpPackaged is raised.
	/// </summary>
	public partial class BackupStatus : Form
	{
		/// <summary>
		/// Every transaction is built on this connection; only the two-argument constructor sets
		/// it.
		/// </summary>
		protected MelderiaConnection con;
		/// <summary>
		/// Set to true once the site accepts the restored config; nothing here clears it again.
		/// </summary>
		public bool rebootNeeded = false;

		/// <summary>
		/// Raised after the base settings are downloaded and before the file is written.
		/// </summary>
		public event EventHandler ConfigurationDownloaded;
		public event SmnpPackagedEventHandler SmnpPackaged;
		public event SmnpRestoredEventHandler SmnpRestored;

		public BackupStatus()
		{
			InitializeComponent();
		}

		public BackupStatus(MelderiaConnection c, string defaultOutputPath) : this()
		{
			con = c;
			txtFolder.Text = defaultOutputPath;
			// The name is precise to the minute, so two backups made in the same minute share a
			// name, and FileMode.Create replaces the older file.
			txtFileName.Text = "Backup " + DateTime.Now.ToString("yyyy-MM-dd HHmm") + ".bak";
		}

		/// <summary>
		/// Writes one section: a 24-bit length, then the bytes.
		/// </summary>
		protected void PackageSite(byte[] data, Stream s)
		{
			// A 24-bit length allows at most 16,777,215 bytes per section.
			ByteShift.PutUint24InBuf(data.Length, s);
			s.Write(data, 0, data.Length);
		}

		/// <summary>
		/// This is virtual so a subclass can decode its extra sections. An exception from opening
		/// the file escapes to the caller, while decode errors come back through errorsFound.
		/// </summary>
		protected virtual RestoreMelderia LoadAndUnpackageData(string restoreFilePath, out bool errorsFound)
		{
			RestoreMelderia retData = new RestoreMelderia();

			using (FileStream fsIn = new FileStream(restoreFilePath, FileMode.Open, FileAccess.Read))
			{
				using (GZipStream inStream = new GZipStream(fsIn, CompressionMode.Decompress))
				{
					retData.Decode(inStream);
				}
			}

			errorsFound = retData.errorRestoreMelderia;

			return retData;
		}

		private string FilePath
		{
			get { return Path.Combine(txtFolder.Text, txtFileName.Text); }
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				// Turned off so the same dialog can name a new file for a backup.
				dlg.CheckFileExists = false;
				dlg.InitialDirectory = txtFolder.Text;
				dlg.FileName = txtFileName.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					txtFolder.Text = Path.GetDirectoryName(dlg.FileName);
					txtFileName.Text = Path.GetFileName(dlg.FileName);
				}
			}
		}

		private void btnBackup_Click(object sender, EventArgs e)
		{
			SetBusy(true);
			try
			{
				string path = FilePath;
				if (Backup(path))
				{
					ShowStatus(String.Format(Lang.Get("@BackupStatus_KEY_5"), path));
				}
				else
				{
					ShowError(Lang.Get("@BackupStatus_KEY_6"));
				}
			}
			catch (Exception ex)
			{
				// Exceptions from the requests or from writing the file end here, and SetBusy
				// still runs in finally.
				ShowError(Lang.Get("@BackupStatus_KEY_6") + "\n" + ex.Message);
			}
			finally
			{
				SetBusy(false);
			}
		}

		private bool Backup(string path)
		{
			ShowStatus(Lang.Get("@BackupStatus_KEY_1"));
			// The as cast gives null when the reply is of another type, and that makes the backup
			// fail.
			NnmConfigReturn config = Request(new NnmGetConfig(), NnmConfigReturn.OP_CODE) as NnmConfigReturn;
			NnmSiteReturn sites = Request(GetAllSites(), NnmSiteReturn.OP_CODE) as NnmSiteReturn;
			if (config == null || sites == null)
			{
				return false;
			}

			ShowStatus(Lang.Get("@BackupStatus_KEY_2"));
			byte[] records = DownloadUnitRecords();
			if (records == null)
			{
				return false;
			}

			ShowStatus(Lang.Get("@BackupStatus_KEY_3"));
			// The SNMP reply is optional; if it is missing, an empty section is written at the
			// package step.
			NnmSnmpResp snmp = Request(new NnmSnmpReq(), NnmSnmpResp.OP_CODE) as NnmSnmpResp;

			// Raised after all downloads and before the file is created.
			if (ConfigurationDownloaded != null)
			{
				ConfigurationDownloaded(this, EventArgs.Empty);
			}

			ShowStatus(Lang.Get("@BackupStatus_KEY_4"));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (FileStream fsOut = new FileStream(path, FileMode.Create))
			{
				using (GZipStream zip = new GZipStream(fsOut, CompressionMode.Compress))
				{
					PackageSite(config.config, zip);
					PackageSite(sites.recs, zip);
					PackageSite(records, zip);
					// Writing an empty section keeps four base sections in order, so a later
					// decode reads the same layout.
					PackageSite((snmp != null && snmp.filePackage != null) ? snmp.filePackage : new byte[0], zip);
					if (SmnpPackaged != null)
					{
						// Handlers write into the open zip stream; it is flushed and closed when
						// the using blocks end.
						SmnpPackaged(this, new SmnpPackagedEventArgs(zip));
					}
				}
			}
			return true;
		}

		private void btnRestore_Click(object sender, EventArgs e)
		{
			string path = FilePath;
			RestoreMelderia data = null;
			bool errorsFound;
			try
			{
				data = LoadAndUnpackageData(path, out errorsFound);
			}
			catch (Exception)
			{
				// A file that cannot be opened or decompressed counts as a bad backup, just like a
				// decode error.
				errorsFound = true;
			}
			// Checked before SetBusy, so a bad file only shows an error and leaves the buttons as
			// they were.
			if (errorsFound)
			{
				ShowError(String.Format(Lang.Get("@BackupStatus_KEY_7"), path));
				return;
			}

			SetBusy(true);
			try
			{
				bool ok = Restore(data);

				// The args start from the base result. Handlers run even after a base failure and
				// may change IsErrorsFound, and the message shown depends on that final value.
				SmnpRestoredEventArgs args = new SmnpRestoredEventArgs(!ok, data);
				if (SmnpRestored != null)
				{
					SmnpRestored(this, args);
				}

				if (args.IsErrorsFound)
				{
					ShowError(Lang.Get("@BackupStatus_KEY_12"));
				}
				else
				{
					ShowStatus(Lang.Get("@BackupStatus_KEY_13"));
				}
			}
			finally
			{
				SetBusy(false);
			}
		}

		/// <summary>
		/// Sends the base sections back in file order and stops at the first that the site refuses.
		/// </summary>
		private bool Restore(RestoreMelderia data)
		{
			ShowStatus(Lang.Get("@BackupStatus_KEY_8"));
			if (!Acked(new NnmSaveConfig(data.resConfig)))
			{
				return false;
			}
			// The site runs on the new settings only after a reboot, whatever follows.
			rebootNeeded = true;

			ShowStatus(Lang.Get("@BackupStatus_KEY_9"));
			if (!RestoreSites(data.resSiteList))
			{
				return false;
			}

			ShowStatus(Lang.Get("@BackupStatus_KEY_10"));
			if (!RestoreUnitRecords(data.resAllRecords))
			{
				return false;
			}

			// An empty section means there was no SNMP package, so nothing is sent for it.
			if (data.snmpFilePackage != null && data.snmpFilePackage.Length > 0)
			{
				ShowStatus(Lang.Get("@BackupStatus_KEY_11"));
				NnmSnmpSave snmp = new NnmSnmpSave();
				snmp.filePackage = data.snmpFilePackage;
				if (!Acked(snmp))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Makes the site list match the backup: sites missing from it are deleted, the others are
		/// saved over or added.
		/// </summary>
		private bool RestoreSites(List<MelderiaSite> sites)
		{
			// Sites are matched by UID against a fresh list from the site.
			NnmSiteReturn ret = Request(GetAllSites(), NnmSiteReturn.OP_CODE) as NnmSiteReturn;
			if (ret == null)
			{
				return false;
			}
			List<MelderiaSite> onSite = MelderiaSite.ParseRecords(ret.recs);

			// Deletions run before any save or add. A refusal stops at once, so the site may be
			// left partly updated.
			foreach (MelderiaSite site in onSite)
			{
				if (!sites.Exists(b => b.UID.Equals(site.UID)) && !Acked(new NnmDeleteSite(site)))
				{
					return false;
				}
			}
			foreach (MelderiaSite site in sites)
			{
				MelderiaNetMsg m;
				if (onSite.Exists(o => o.UID.Equals(site.UID)))
				{
					m = new NnmSaveSite(site);
				}
				else
				{
					m = new NnmNewSite(site);
				}
				if (!Acked(m))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Makes the unit records match the backup: records missing from it are deleted, the others
		/// are restored.
		/// </summary>
		private bool RestoreUnitRecords(List<MelderiaUnitRecord> records)
		{
			byte[] current = DownloadUnitRecords();
			if (current == null)
			{
				return false;
			}

			foreach (MelderiaUnitRecord r in MelderiaUnitRecord.ParseRecords(current))
			{
				// A record is matched on both its type and its Id. User records (MelderiaSu) are
				// deleted with NnmDeleteUser and all others with NnmDeleteGroup.
				if (!records.Exists(b => b.GetRecordType() == r.GetRecordType() && b.Id == r.Id)
					&& !Acked((r is MelderiaSu) ? (MelderiaNetMsg)new NnmDeleteUser(r) : new NnmDeleteGroup(r)))
				{
					return false;
				}
			}
			foreach (MelderiaUnitRecord r in records)
			{
				// Every record in the backup is sent, whether or not the site already has it.
				if (!Acked((r is MelderiaSu) ? (MelderiaNetMsg)new NnmRestoreUser(r) : new NnmRestoreGroup(r)))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Fetches the user database by file transfer; null when the site sends none.
		/// </summary>
		private byte[] DownloadUnitRecords()
		{
			NnmFileXferReq req = new NnmFileXferReq();
			req.FileType = (int)NetFileType.Users;
			NnmFileXferHdr hdr = Request(req, NnmFileXferHdr.OP_CODE) as NnmFileXferHdr;
			if (hdr == null)
			{
				return null;
			}
			// Size zero returns an empty array, not null, so it counts as success with no records.
			if (hdr.fileSize == 0)
			{
				return new byte[0];
			}

			FileTransfer transfer = new FileTransfer(con, hdr);
			ManualResetEvent done = new ManualResetEvent(false);
			transfer.TransferCompleted += delegate { done.Set(); };
			transfer.Start();
			// Waits in 30 ms steps and pumps the UI between them; the loop ends only when
			// TransferCompleted is raised.
			while (!done.WaitOne(30))
			{
				Application.DoEvents();
			}
			transfer.Stop();

			return transfer.TransferSuccessful ? transfer.GetFileAsMS().ToArray() : null;
		}

		private NnmGetSite GetAllSites()
		{
			NnmGetSite gets = new NnmGetSite();
			gets.UID.val = NnmGetSite.ALL_SITES;
			return gets;
		}

		private bool Acked(MelderiaNetMsg m)
		{
			// True only when the reply is an NnmAck; a timeout or any other reply counts as
			// refusal.
			return Request(m, NnmAck.OP_CODE) is NnmAck;
		}

		private MelderiaNetMsg Request(MelderiaNetMsg m, int satisfyType)
		{
			// Each request uses a new transaction with a 5000 ms timeout that is satisfied by the
			// expected reply type.
			NnmTrans t = new NnmTrans(con);
			t.SetTimeout(5000);
			t.SatisfyTimerOnMsgType = satisfyType;
			return t.SendWait(m);
		}

		private void SetBusy(bool busy)
		{
			// Close is disabled as well, so the form stays open while a backup or restore runs.
			btnBackup.Enabled = !busy;
			btnRestore.Enabled = !busy;
			btnBrowse.Enabled = !busy;
			btnClose.Enabled = !busy;
			Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
		}

		private void ShowStatus(string text)
		{
			lstStatus.Items.Add(text);
			// Scrolls to the newest line.
			lstStatus.TopIndex = lstStatus.Items.Count - 1;
			// Lets the list repaint during the long synchronous work on the UI thread.
			Application.DoEvents();
		}

		private void ShowError(string text)
		{
			// Errors are also logged in the status list before the message box opens.
			ShowStatus(text);
			MessageBox.Show(this, text, Lang.Get("@BackupRestoreUtility"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
