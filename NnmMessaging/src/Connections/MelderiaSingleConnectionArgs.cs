/*
 * Adds a security token, empty by default, to the base connection settings.
 */
namespace NnmMessaging.Connections
{
	public abstract class MelderiaSingleConnectionArgs : MelderiaConnectionArgs
	{
		protected string securityToken = "";
		public string SecurityToken
		{
			get { return this.securityToken; }
			set { this.securityToken = value; }
		}
	}
}
