using System;
using System.Web;
using System.DirectoryServices;
using System.Data;
using QuariTo.AlbeNix.Archiver.Resources;
using Utils = QuariTo.Utils;
using XMLUtils = QuariTo.Utils.XMLExImp;
using Crypt = QuariTo.Utils.RijndaelEncryptor;
using PPA = QuariTo.AlbeNix.Archiver;
using Q = QuariTo.AlbeNix.Archiver.Queuing;
using ADAccess = QuariTo.Utils.ADAccess;
using QuariTo.AlbeNix.Archiver.Restorer;

namespace QuariTo.AlbeNix.Archiver.Restorer.Classes
{
	using Logger = QuariTo.Logger.Log;

	/// <summary>
	/// Builds restore links and replaces archived message bodies with those links.
	/// </summary>
	public static class CommonFunctions
	{

		/// <summary>
		/// Gets the webinterface path.
		/// </summary>
		public static string WebInterfacePath
		{
			get
			{
				return ADAccess.GetAnyWebInterfacePath();
			}
		}

		/// <summary>
		/// This method prepares a link to restore an item, and does some basic error handling.
		/// </summary>
		/// <returns>link or "" if there was a break in logic</returns>
		public static string PrepareLinkToRestore(string itemGuid)
		{
			string linkToRestoreItem = "";

			#region get web intefrace path
			string webInterface = WebInterfacePath;
			#endregion
			if (webInterface!=null)
			{


				#region prepare link
				string linkTemplate = ResourceUtils.GetString("PPA_RESTORING_LINK_TEMPLATE");
				string protocol = "";
				string host = "";
				string path = "";
				string replacer = "";

				// http or https
				int sslEnabled = 0;
				// The finally block always sets the protocol, but an exception from the SSL lookup
				// still propagates out of this method. Only a stored value of 1 selects https.
				try
				{
					sslEnabled = ADAccess.GetPropertyInt(webInterface, Constants.adWebsiteSSLEnabledAttribute);
				}
				finally
				{
					protocol = (sslEnabled == 1) ? "https" : "http";
				}

				// host
				host = ADAccess.GetPropertyString(webInterface, Constants.adHostAttribute);


				string computerName;
				// The link uses the computer name resolved from the host attribute, not the raw
				// host value.
				ADAccess.GetComputerName(host, out computerName);
				// port. If not specified or default, leave it out
				int port = ADAccess.GetPropertyInt(webInterface, Constants.adRemotingPortAttribute);
				switch (port)
				{
					// Port 0 is treated as unset. Any port other than 0 or 80, including 443, is
					// appended, for example "server:8080".
					case 0:
					case 80:
						// skip port, use default
						break;
					default:
						computerName = computerName + ":" + port.ToString();
						break;
				}

				// webinterface path
				path = ADAccess.GetPropertyString(webInterface, Constants.adWebsiteNameAttribute);

				// guid
				replacer = itemGuid;

				// The template takes its placeholders in this order: {0} protocol, {1} computer
				// name with optional port, {2} site path, {3} item guid.
				linkToRestoreItem = string.Format(linkTemplate, protocol, computerName, path, replacer);
				#endregion

			}
			Logger.Write("Stubbing message with link to restore: " + linkToRestoreItem);
			return linkToRestoreItem;
		}


		/// <summary>
		/// Takes a dataset of searchResults and stubs the messages in them
		/// </summary>
		public static void RemoveMessageContent(DataSet listOfItems)
		{
			ItemLocationDetails details;
			foreach (DataRow row in listOfItems.Tables[0].Rows)
			{
				Logger.Write("Stubbing message - getting item details...");
				details = Restorer.GetLocationDetails((long)row["metaDataSourceLocationID"]);

				RemoveMessageContentFromItem(details);
			}
		}

		/// <summary>
		/// This method replaces the content of a message with a link to restore it
		/// </summary>
		public static bool RemoveMessageContentFromItem(ItemLocationDetails item)
		{
			try
			{
				Logger.Write("entryID="+item.entryID);
				// An item needs both an entryID and a non-empty URL before it can be stubbed.
				if (item.entryID != null   && item.url!=null&& item.url!="")
				{

					// The same link is inserted into both the plain-text and the HTML replacement
					// bodies.
					string linkToRestoreItem = PrepareLinkToRestore(item.itemGuid);
					if (string.IsNullOrEmpty(linkToRestoreItem))
					{
						Logger.Write("No link to restore available. Item not stubbed: " + item.url);
						return false;
					}
					string txt = ResourceUtils.GetString("PPA_RESTORING_CONTENT_REPLACER_TEXT", linkToRestoreItem);
					string html = ResourceUtils.GetString("PPA_RESTORING_CONTENT_REPLACER_HTML", linkToRestoreItem);

					Logger.Write("Item Found. Stubing: " + item.url);
					return Restorer.RemoveContent(item, txt, html, false);
				}
				else
				{
					Logger.Write("Item URL not found! ", "locationID = " + item.locationID);
					// An id of 0 means there is no source location to flag, so the ISREM flag is
					// set only for a real location id.
					if (item.metaDataSourceLocationID != 0)
					{
						Logger.Write("Item is missing. Setting ISREM flag", 
							"metaDataSourceLocationID = " + item.metaDataSourceLocationID);
						Flags.SetISREMFlag(item.metaDataStorageID, item.metaDataSourceLocationID);
					}

				}
			}
			catch (Exception e)
			{
				Logger.Write("RemoveMessageContentFromItem failed " + e.Message);
			}
			return false;
		}

	}
}
