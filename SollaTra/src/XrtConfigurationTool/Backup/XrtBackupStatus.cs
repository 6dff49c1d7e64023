/*
 * Adds two extra data blocks to the base backup and restore flow: a configuration blob and a user
 * list, both fetched over the connection. When the base class reports that the configuration has
 * been downloaded, both are requested and the replies are kept in two fields. Packaging then
 * writes them, using empty arrays where a reply is missing, so the first handler must run before
 * packaging for real data to be saved. On restore, the file is gunzipped and decoded by
 * RestoreXrt, and the restored handler sends the configuration first and the user list after it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.IO.Compression;

using Trident;

using NnmMessaging;
using NnmMessaging.Adcc;
using NnmMessaging.Connections;

using SollaTra.Backup;

namespace XrtConfigurationTool.Backup
{
	/// <summary>
	/// Summary description for XrtBackupStatus.
	/// </summary>
	public class XrtBackupStatus : BackupStatus
	{
		private IContainer components;

		public XrtBackupStatus()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor subscribes the three handlers; a form built with the parameterless
		/// constructor does none of the extra work.
		/// </summary>
		public XrtBackupStatus(MelderiaConnection c, string defaultOutputPath) : base(c, defaultOutputPath)
		{
			InitializeComponent();
			this.ConfigurationDownloaded += new EventHandler(XrtBackupStatus_ConfigurationDownloaded);
			this.SmnpPackaged += new SmnpPackagedEventHandler(XrtBackupStatus_SmnpPackaged);
			this.SmnpRestored += new SmnpRestoredEventHandler(XrtBackupStatus_SmnpRestored);
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// XrtBackupStatus
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.ClientSize = new System.Drawing.Size(667, 403);
			this.Name = "XrtBackupStatus";
			this.Load += new System.EventHandler(this.XrtBackupStatus_Load);
			this.ResumeLayout(false);

		}
		#endregion

		NnmMessaging.Adcc.AnmAdccConfigurationReturn adccConfigResp;
		NnmMessaging.Adcc.EnmUserListResponse adccUserResp;

		private void XrtBackupStatus_ConfigurationDownloaded(object sender, EventArgs args)
		{
			NnmTrans trans = new NnmTrans(con);
			trans.SatisfyTimerOnMsgType = NnmMessaging.Adcc.AnmAdccConfigurationReturn.thisType;
			// If the reply is not of the expected type, the as cast leaves the field null, and
			// packaging then writes an empty block.
			this.adccConfigResp = trans.SendWait(new NnmMessaging.Adcc.AnmAdccConfigurationReq()) as NnmMessaging.Adcc.AnmAdccConfigurationReturn;

			trans = new NnmTrans(con);
			trans.SatisfyTimerOnMsgType = NnmMessaging.Adcc.EnmUserListResponse.thisType;
			this.adccUserResp = trans.SendWait(new NnmMessaging.Adcc.EnmUserListReq()) as NnmMessaging.Adcc.EnmUserListResponse;
		}
		
		private void XrtBackupStatus_SmnpPackaged(object sender, SmnpPackagedEventArgs args)
		{
			if(this.adccConfigResp != null && this.adccConfigResp.config != null)
			{
				PackageSite(adccConfigResp.config, args.ZipStream);
			}
			else
			{
				// A placeholder is written so the user list stays the second of the two blocks,
				// which is the order Decode reads them back in.
				PackageSite(new byte[0], args.ZipStream);
			}

			if(this.adccUserResp != null && this.adccUserResp.userIds != null)
			{
				PackageSite(adccUserResp.userIds, args.ZipStream);
			}
			else
			{
				PackageSite(new byte[0], args.ZipStream);
			}
		}

		protected override RestoreMelderia LoadAndUnpackageData(string restoreFilePath, out bool errorsFound)
		{
			RestoreXrt retData = new RestoreXrt();

			// Backup files are GZip-compressed, so Decode reads from the decompressed stream and
			// never from the raw file.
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

		protected class RestoreXrt : RestoreMelderia
		{
			public byte[] adccConfigPackage;
			public byte[] adccUserPackage;

			/// <summary>
			/// The stream holds three sections, each with a 24-bit length prefix: configuration,
			/// site list and unit records. Any remaining bytes hold optional blocks. An exception
			/// sets errorRestoreMelderia instead of propagating, and sections decoded before the
			/// failure keep their values.
			/// </summary>
			public override void Decode(Stream s)
			{
				try
				{
					len = ByteShift.GetUint24FromBuf(s);
					recs = new byte[len];
					ByteShift.ReadFully(s, recs, len);
					resConfig = new NnmMessaging.MelderiaConfig(new MemoryStream(recs));
					
					len = ByteShift.GetUint24FromBuf(s);
					recs = new byte[len];
					ByteShift.ReadFully(s, recs, len);
					resSiteList = MelderiaSite.ParseRecords(recs);
					
					len = ByteShift.GetUint24FromBuf(s);
					recs = new byte[len];
					ByteShift.ReadFully(s, recs, len);
					resAllRecords = NnmMessaging.MelderiaUnitRecord.ParseRecords(recs);

					int bt = 0;
					MemoryStream memS = new MemoryStream();
									
					// The tail is buffered so the presence of each optional block can be tested by
					// comparing Position with Length. A file that ends right after the unit
					// records leaves all three packages null.
					while ( (bt = s.ReadByte()) != -1)
					{
						memS.WriteByte( (byte)bt);
					}

					memS.Position = 0;
					
					if(memS.Position < memS.Length)
					{
						len = ByteShift.GetUint24FromBuf(memS);
						snmpFilePackage = new byte[len];
						memS.Read(snmpFilePackage, 0, len);
					}
					
					if(memS.Position < memS.Length)
					{
						len = ByteShift.GetUint24FromBuf(memS);
						adccConfigPackage = new byte[len];
						memS.Read(adccConfigPackage, 0, len);
					}
					
					if(memS.Position < memS.Length)
					{
						len = ByteShift.GetUint24FromBuf(memS);
						adccUserPackage = new byte[len];
						memS.Read(adccUserPackage, 0, len);
					}
				}
				catch (Exception)
				{
					this.errorRestoreMelderia = true;
				}
			}
		}

		private void XrtBackupStatus_SmnpRestored(object sender, SmnpRestoredEventArgs args)
		{
			bool errors = args.IsErrorsFound;

			// The cast holds because LoadAndUnpackageData above always returns a RestoreXrt.
			RestoreXrt restoredData = (RestoreXrt)args.RestoreMelderia;

			if(errors == false)
			{
				// An empty or missing configuration package skips the user list as well, since
				// that send is nested inside this block.
				if(restoredData.adccConfigPackage != null && restoredData.adccConfigPackage.Length > 0)
				{
					NnmTrans trans = new NnmTrans(con);
					trans.SatisfyTimerOnMsgType = NnmAck.thisType;
					trans.SetTimeout(2000);

					AnmAdccConfigurationSave adccConfig = new AnmAdccConfigurationSave(restoredData.adccConfigPackage);
					
					NnmMessaging.NnmAck AdccAck = trans.SendWait(adccConfig) as NnmMessaging.NnmAck;
					if (AdccAck == null)
					{
						errors = true;
						args.IsErrorsFound = true;
					}

					// The user list is sent only after the configuration save has been
					// acknowledged.
					if(errors == false && restoredData.adccUserPackage != null)
					{
						trans = new NnmTrans(con);
						
						EchoUserListSave echoUser = new EchoUserListSave();
						((EnmUserListResponse)echoUser).userIds = restoredData.adccUserPackage;
						
						AdccAck = trans.SendWait(echoUser) as NnmAck;
						if (AdccAck == null)
						{
							args.IsErrorsFound = true;
						}
					}
				}
			}
		}

		private void XrtBackupStatus_Load(object sender, System.EventArgs e)
		{
			// Translator.Lang is assigned in Program.Main before any window is created.
			Translator.Lang.Translate(this);
		}
	}
}
