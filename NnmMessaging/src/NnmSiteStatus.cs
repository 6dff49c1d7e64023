/*
 * Decodes a site status message, opcode 0x3B, into a site number, a connection flag and a list of
 * registered unit records, with extra fields that depend on a leading version byte. Version 0 uses
 * a one-byte record count, and later versions use a 32-bit count. Version 2 adds an IP mismatch
 * flag, and version 3 adds a 16-bit value. Each record is one byte followed by four 24-bit values,
 * stored as a five-element int array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NnmMessaging;
using Trident;

namespace NnmMessaging
{
	public class NnmSiteStatus : MelderiaNetMsg
	{
		public const int OP_CODE = 0x3B; // m59

		const int RU_REC_TYPE = 0;
		const int RU_REC_ID = 1;
		const int RU_REC_SUB_ID = 2;
		const int RU_REC_MG_ID = 3;
		const int RU_REC_ERG_ID = 4;

		/// <summary>
		/// Decode appends to this list, so decoding twice into the same instance accumulates
		/// records.
		/// </summary>
		private List<int[]> RegisteredUnits = new List<int[]>();

		public int SiteNo;
		public bool IsConnected;
		public const ulong MINIMUM_VERISON_SUPPORTING_32BIT = 1103806595072UL;

		private int TrafficSlotsPlaceholder;
		public bool IpMismatched;
		public int SiteStatusVersion {
			get { return ssVersion; }
			set { ssVersion = value; }
		}
		
		public int ssVersion = 0;
		private int SiteSatusVersion = 3;

		public NnmSiteStatus() 
		{}
				
		public override void Decode(Stream s) 
		{
			try {
				base.Decode(s);
			
				ssVersion = s.ReadByte();
				SiteNo = s.ReadByte();

				IsConnected = (s.ReadByte() != 0);


				if (ssVersion > 0) {
					long count = ByteShift.GetUint32(s);
					for (long i=0; i<count; i++) {
						int []rru = new int[5];
						rru[0] = s.ReadByte();
						rru[1] = ByteShift.GetUint24FromBuf(s);
						rru[2] = ByteShift.GetUint24FromBuf(s);
						rru[3] = ByteShift.GetUint24FromBuf(s);
						rru[4] = ByteShift.GetUint24FromBuf(s);
						RegisteredUnits.Add(rru);
					}
					if (ssVersion >= 2) {
						IpMismatched = (s.ReadByte() != 0);
					}
					if (ssVersion >= 3) {
						TrafficSlotsPlaceholder = ByteShift.GetUint16(s);
					}
				} else {
					int count = s.ReadByte();
					for (int i=0; i<count; i++) {
						int []rru = new int[5];
						rru[0] = s.ReadByte();
						rru[1] = ByteShift.GetUint24FromBuf(s);
						rru[2] = ByteShift.GetUint24FromBuf(s);
						rru[3] = ByteShift.GetUint24FromBuf(s);
						rru[4] = ByteShift.GetUint24FromBuf(s);
						RegisteredUnits.Add(rru);
					}
				}
			} catch (Exception e) {
				// Any decode error is printed and swallowed, which leaves the fields and records
				// as far as decoding got.
				Console.WriteLine(e);		
			}
		}

		public List<int[]> GetRegisteredUnits()
		{
			return RegisteredUnits;
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}

		}
	}
}
