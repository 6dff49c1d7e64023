/*
 * Extension giving localized text for the disabled, enabled, knocked-down and locked repeater
 * statuses; any other value gets an empty string, because no default case assigns the result.
 */
namespace NnmMessaging.rtd
{
	public static class RepeaterStatusExtension
	{
		public static string Description(this RepeaterStatus status)
		{
			string result = string.Empty;
			switch (status)
			{
				case RepeaterStatus.PM_PS_DISABLED:
					result = Translator.Lang.Get("@RepeaterStatusExtension_KEY_1");
					break;
				case RepeaterStatus.PM_PS_ENABLED:
					result = Translator.Lang.Get("@RepeaterStatusExtension_KEY_2");
					break;
				case RepeaterStatus.PM_PS_KNOCKED_DOWN:
					result = Translator.Lang.Get("@RepeaterStatusExtension_KEY_3");
					break;
				case RepeaterStatus.PM_PS_LOCKED:
					result = Translator.Lang.Get("@RepeaterStatusExtension_KEY_4");
					break;
			}
			return result;
		}
	}
}
