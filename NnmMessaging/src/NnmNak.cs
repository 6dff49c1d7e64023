/*
 * NAK message with opcode 65535, whose body is a 16-bit reason code. The raw code is kept as read,
 * NakReason converts it to the enum, and the Description extension turns an enum value into
 * display text.
 */
using System;
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// This is returned by the Network Manager in response to an attempt to
	/// add an existing user or site.
	/// </summary>
	public class NnmNak : MelderiaNetMsg
	{
		public const int		OP_CODE=65535;

		// Saved as direct copy of NAK reasons in Net Mon
		public enum NAK_REASONS {
			NR_USER_NOT_FOUND	= 1,
			NR_USER_EXISTS		= 2,
			NR_USER_CHANGED		= 3,
			NR_SITE_NOT_FOUND	= 4,
			NR_SITE_EXISTS		= 5,
			NR_LOCAL_CONFIG_ERROR=6,
			NR_FILE_ERROR		= 7,
			NR_INCORRECT_SITE_KEY =8,
			NR_MAX_REGISTRY_LIMIT=9,
			NR_FILE_MISSING = 10,
			NR_INCORRECT_FIRMWARE_FILE = 11,
			NR_ACCESS_DENIED = 12,
			NR_RESOURCE_NOT_AVAILABLE = 13,
			NR_SU_DB_FULL = 14,
			NT_GROUP_DB_FULL = 15,
			NR_EXCEPTION = 16,
			NR_FILE_CRC_NOT_MATCHED = 17,
			NR_USER_NOT_REGISTERED = 18,
			NR_CODEPLUG_QUEUE_FULL = 19,
			NR_SERIAL_NUMBER_DOES_NOT_MATCH = 20,
			NR_ERROR_PARSING_MESSAGE = 21,
			NR_REBOOT_OPERATION_INPROGRESS = 22
		};

		/// <summary>
		/// Only Decode sets this, so a NnmNak built locally encodes reason 0.
		/// </summary>
		private int nakReasonCode;
		public int NakReasonCode{get{return nakReasonCode;}}

		public NAK_REASONS NakReason {
			get {
				NAK_REASONS res = NAK_REASONS.NR_USER_NOT_FOUND;
				// Accepts 0 to 22, the member count. For example, 5 becomes NR_SITE_EXISTS, 40
				// falls back to NR_USER_NOT_FOUND, and 0 becomes an enum value with no named
				// member.
				if (nakReasonCode >= 0 && nakReasonCode <= System.Enum.GetValues (typeof (NAK_REASONS)).Length) {
					res = (NAK_REASONS)nakReasonCode;
				}

				return res;
			}
		}

		public override void Encode(Stream s)
		{
			Len = 2;
			base.Encode (s);
			ByteShift.PutUint16(nakReasonCode, s);
		}

		public override void Decode(Stream s)
		{
			base.Decode (s);
			// The code is read as an unsigned 16-bit value, so values up to 65535 reach
			// NakReasonCode even though NakReason maps only 0 to 22.
			nakReasonCode = ByteShift.GetUint16(s);
		}

		public override int OpCode{get{return OP_CODE;}}
	}

	public static class NakReasonsExtension {

		/// <summary>
		/// The reboot reason gets looked-up text, and every other named reason returns its enum
		/// name. Unnamed values, such as 0, get the looked-up unknown text.
		/// </summary>
		public static string Description (this NnmNak.NAK_REASONS nakReason) {
			string res = nakReason.ToString();

			switch (nakReason) {
			case NnmNak.NAK_REASONS.NR_REBOOT_OPERATION_INPROGRESS:
				res = Translator.Lang.Get("@NakReasons_NR_REBOOOT_OPERATION_INPROGRESS");
				break;
			case NnmNak.NAK_REASONS.NR_USER_NOT_FOUND:
			case NnmNak.NAK_REASONS.NR_USER_EXISTS:
			case NnmNak.NAK_REASONS.NR_USER_CHANGED:
			case NnmNak.NAK_REASONS.NR_SITE_NOT_FOUND:
			case NnmNak.NAK_REASONS.NR_SITE_EXISTS:
			case NnmNak.NAK_REASONS.NR_LOCAL_CONFIG_ERROR:
			case NnmNak.NAK_REASONS.NR_FILE_ERROR:
			case NnmNak.NAK_REASONS.NR_INCORRECT_SITE_KEY:
			case NnmNak.NAK_REASONS.NR_MAX_REGISTRY_LIMIT:
			case NnmNak.NAK_REASONS.NR_FILE_MISSING:
			case NnmNak.NAK_REASONS.NR_INCORRECT_FIRMWARE_FILE:
			case NnmNak.NAK_REASONS.NR_ACCESS_DENIED:
			case NnmNak.NAK_REASONS.NR_RESOURCE_NOT_AVAILABLE:
			case NnmNak.NAK_REASONS.NR_SU_DB_FULL:
			case NnmNak.NAK_REASONS.NT_GROUP_DB_FULL:
			case NnmNak.NAK_REASONS.NR_EXCEPTION:
			case NnmNak.NAK_REASONS.NR_FILE_CRC_NOT_MATCHED:
			case NnmNak.NAK_REASONS.NR_USER_NOT_REGISTERED:
			case NnmNak.NAK_REASONS.NR_CODEPLUG_QUEUE_FULL:
			case NnmNak.NAK_REASONS.NR_SERIAL_NUMBER_DOES_NOT_MATCH:
			case NnmNak.NAK_REASONS.NR_ERROR_PARSING_MESSAGE:
				break;
			default:
				res = Translator.Lang.Get("@NakReasons_UNKNOWN");
				break;
			}

			return res;
		}
	}
}
