/*
 * Looks up localized strings, returning the key itself when the manager is null or the lookup
 * fails; GetString turns literal \n sequences into newlines, and GetStringHtml turns them into
 * <br/>.
 */
using System.Resources;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public class ResourceUtils
	{
		private ResourceManager rm;

		public ResourceUtils(ResourceManager rm)
		{
			this.rm = rm;
		}

		public string GetString(string key)
		{
			if (rm == null)
			{
				return key;
			}
			else
			{
				try
				{
					return rm.GetString(key).Replace("\\n", "\n");
				}
				catch
				{
					return key;
				}
			}
		}

		public string GetStringHtml(string key)
		{
			if (rm == null)
			{
				return key;
			}
			else
			{
				try
				{
					return rm.GetString(key).Replace("\\n", "<br/>");
				}
				catch
				{
					return key;
				}
			}
		}
	}
}
