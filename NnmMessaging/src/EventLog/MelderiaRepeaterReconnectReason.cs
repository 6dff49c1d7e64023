/*
 * Lists the reasons a repeater reconnect event can carry, and Description turns each one into text
 * fetched through Translator.Lang.Get.
 */
namespace NnmMessaging.EventLog
{
	public enum MelderiaRepeaterReconnectReason
	{
		Disabled = 1,       // DMC_CCH_FWCP_DISABLED
		Enabled = 2,        // DMC_CCH_FWCP_ENABLED
		SignalingModeChange = 3,   // DMC_CCH_FWCP_SIGNAL_MODE_ENABLED
		/// <summary>
		/// Decoders fall back to this member when the stored byte is out of range.
		/// </summary>
		Unknown = 4
	}

	public static class MelderiaRepeaterReconnectReasonExtension {
		public static string Description (this MelderiaRepeaterReconnectReason reason) {
			string res = string.Empty;

			// A value outside the four members matches no case and returns an empty string.
			switch (reason) {

			case MelderiaRepeaterReconnectReason.Disabled:
				res = Translator.Lang.Get ("@ReconnectReason_Disabled");
				break;
			
			case MelderiaRepeaterReconnectReason.Enabled:
				res = Translator.Lang.Get ("@ReconnectReason_Enabled");
				break;

			case MelderiaRepeaterReconnectReason.SignalingModeChange:
				res = Translator.Lang.Get ("@ReconnectReason_SignalingModeChange");
				break;

			case MelderiaRepeaterReconnectReason.Unknown:
				res = Translator.Lang.Get ("@ReconnectReason_Unknown");
				break;
			}

			return res;
		}
	}
}
