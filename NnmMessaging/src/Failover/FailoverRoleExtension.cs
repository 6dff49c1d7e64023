/*
 * Extension that gives each failover role its localized display name; a value outside stand-alone,
 * primary and secondary, such as an integer cast to the enum, gets the unknown-role text.
 */
namespace NnmMessaging.Failover
{
	public static class FailoverRoleExtension
	{
		public static string Description(this FailoverRole failoverRole)
		{
			string result = string.Empty;
			switch (failoverRole)
			{
				case FailoverRole.STAND_ALONE:
					result = Translator.Lang.Get("@FailoverRoleExtension_Stand-alone");
					break;
				case FailoverRole.PRIMARY:
					result = Translator.Lang.Get("@FailoverRoleExtension_Primary");
					break;
				case FailoverRole.SECONDARY:
					result = Translator.Lang.Get("@FailoverRoleExtension_Secondary");
					break;
				default:
					result = Translator.Lang.Get("@FailoverRoleExtension_Unknown");
					break;
			}
			return result;
		}
	}
}
