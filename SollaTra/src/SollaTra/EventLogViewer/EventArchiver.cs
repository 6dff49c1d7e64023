using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using NnmMessaging.EventLog;
using NnmMessaging;

namespace SollaTra.EventLogViewer
{
	public static class EventArchiver
	{
		/// <summary>
		/// Every path here is built by plain concatenation, so the folder value must keep its
		/// trailing backslash and file names must be bare names, not full paths. Set by the
		/// viewer from the user's documents path.
		/// </summary>
		public static string eventArchiveFolder;

		public static List<MelderiaEvent> LoadFromDisk(string fileName)
		{
			// OpenOrCreate means a missing name yields an empty file on disk and, from the stream,
			// whatever the factory returns for zero bytes.
			FileStream f = File.Open(EventArchiver.eventArchiveFolder + fileName, FileMode.OpenOrCreate);
			List<MelderiaEvent> retList = MelderiaEventFactory.ProcessStream(f);
			f.Close();
			return retList;
		}

		public static void RemoveFromDisk(string fileName)
		{
			if ( File.Exists(EventArchiver.eventArchiveFolder + fileName) )
			{
				File.Delete(EventArchiver.eventArchiveFolder + fileName);
			}
		}

		public static string[] GetAllFileNames()
		{
			if ( !Directory.Exists(EventArchiver.eventArchiveFolder) )
				Directory.CreateDirectory(EventArchiver.eventArchiveFolder);

			return Directory.GetFiles(EventArchiver.eventArchiveFolder);
		}

		public static long GetFileSize(string fileName)
		{
			FileInfo info = new FileInfo(EventArchiver.eventArchiveFolder + fileName);
			return info.Length;
		}

		public static void SaveToDisk(List<MelderiaEvent> list)
		{
			if ( !Directory.Exists(EventArchiver.eventArchiveFolder) )
				Directory.CreateDirectory(EventArchiver.eventArchiveFolder);

			// Names have one-second resolution, so two saves within the same second target the
			// same file; OpenOrCreate does not truncate, so a shorter second write leaves the tail
			// of the first.
			FileStream f = File.Open(EventArchiver.eventArchiveFolder + GenerateFileName(), FileMode.OpenOrCreate);
			// Written as a log file (header, then records), the form LoadFromDisk and the viewer read.
			MelderiaEventFactory encoder = new MelderiaEventFactoryVersion1();
			encoder.EncodeHeader(f);
			foreach ( MelderiaEvent ne in list )
			{
				encoder.EncodeEvent(ne, f);
			}
			f.Flush();
			f.Close();
		}

		public static void CopyToDisk(string tempFilePath)
		{
			if ( !Directory.Exists(EventArchiver.eventArchiveFolder) )
				Directory.CreateDirectory(EventArchiver.eventArchiveFolder);

			// If the source file exists, just copy to our archive folder with a new filename
			if ( File.Exists(tempFilePath) )
			{
				// Copy without overwrite throws if a file with the generated name already exists,
				// e.g. a save or copy earlier in the same second.
				File.Copy(tempFilePath, EventArchiver.eventArchiveFolder + GenerateFileName());
			}
		}

		private static string GenerateFileName()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("EA");
			// Gives names like EA03-07-2014-15.42.09; the dots keep colons out of the name, and
			// local time is used.
			sb.Append(DateTime.Now.ToString("MM-dd-yyyy-HH.mm.ss"));
			return sb.ToString();
		}
	}
}
