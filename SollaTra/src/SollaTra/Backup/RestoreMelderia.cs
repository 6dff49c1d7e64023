using System;
using System.Collections.Generic;
using System.IO;

using Trident;

using NnmMessaging;

namespace SollaTra.Backup
{
	public delegate void SmnpPackagedEventHandler(object sender, SmnpPackagedEventArgs args);
	public delegate void SmnpRestoredEventHandler(object sender, SmnpRestoredEventArgs args);

	/// <summary>
	/// Raised once the base sections are written, so a subclass can append its own sections to the
	/// same compressed stream.
	/// </summary>
	public class SmnpPackagedEventArgs : EventArgs
	{
		public Stream ZipStream;

		public SmnpPackagedEventArgs(Stream zipStream)
		{
			ZipStream = zipStream;
		}
	}

	/// <summary>
	/// Raised after the base sections are sent back to the site; a handler sends its own sections and
	/// reports a failure by setting IsErrorsFound.
	/// </summary>
	public class SmnpRestoredEventArgs : EventArgs
	{
		public bool IsErrorsFound { get; set; }
		public RestoreMelderia RestoreMelderia { get; set; }

		public SmnpRestoredEventArgs(bool isErrorsFound, RestoreMelderia restoreMelderia)
		{
			IsErrorsFound = isErrorsFound;
			RestoreMelderia = restoreMelderia;
		}
	}

	/// <summary>
	/// The contents of a backup file: the config, the site list, the unit records and the SNMP
	/// package, each stored as a 24-bit length followed by that many bytes.
	/// </summary>
	public class RestoreMelderia
	{
		public int len;
		public byte[] recs;
		public MelderiaConfig resConfig;
		public List<MelderiaSite> resSiteList;
		public List<MelderiaUnitRecord> resAllRecords;
		public byte[] snmpFilePackage;
		public bool errorRestoreMelderia = false;

		public virtual void Decode(Stream s)
		{
			try
			{
				// A file that ends before the third section fails on a negative length.
				len = ByteShift.GetUint24FromBuf(s);
				recs = new byte[len];
				ByteShift.ReadFully(s, recs, len);
				resConfig = new MelderiaConfig(new MemoryStream(recs));

				len = ByteShift.GetUint24FromBuf(s);
				recs = new byte[len];
				ByteShift.ReadFully(s, recs, len);
				resSiteList = MelderiaSite.ParseRecords(recs);

				len = ByteShift.GetUint24FromBuf(s);
				recs = new byte[len];
				ByteShift.ReadFully(s, recs, len);
				resAllRecords = MelderiaUnitRecord.ParseRecords(recs);

				// The SNMP package is optional; without it the field stays null.
				len = ByteShift.GetUint24FromBuf(s);
				if (len >= 0)
				{
					snmpFilePackage = new byte[len];
					s.Read(snmpFilePackage, 0, len);
				}
			}
			catch (Exception)
			{
				errorRestoreMelderia = true;
			}
		}
	}
}
