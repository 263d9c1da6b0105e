/*
 * Turns a user's chosen message action into calls on remote monitoring, filter, history and event
 * services: whitelisting or blacklisting IP addresses, email addresses or domains, delivering to
 * another recipient, or moving to another folder. Per-session values such as the current user,
 * permissions, options and the rule-processing flag are created lazily and cached in Session.
 * Remote proxies and the folder list are cached in fields for the life of one page instance. On
 * any connection failure the code logs the error, stores a localized message and redirects to
 * Error.aspx. PerformActions is the entry point: it reduces the ActionEventArgs parameters to
 * strings or folder items, dispatches to one worker and returns an ActionResult listing each value
 * that succeeded or failed.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.History;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Email.WebManager
{
	/// <summary>
	/// Members are protected and PerformActions is virtual, so derived pages can reuse the lazy
	/// properties and workers and extend the dispatch.
	/// </summary>
	public class PPE_MoreActions: System.Web.UI.Page {
		/// <summary>
		/// Filled on first access to MonitoringFolderList and reused for the rest of this page
		/// instance, so folder changes made during the request are not seen.
		/// </summary>
		protected ISimpleMonitoringFolderList cacheFolderList;
		/// <summary>
		/// Scratch field overwritten on each loop pass of DeliverToOther and MovetToFolder; it
		/// holds the folder of the message being processed.
		/// </summary>
		private ISimpleMonitoringFolder cacheFolder;
		/// <summary>
		/// Scratch field holding the server's current copy of the message being processed, fetched
		/// fresh so its status is up to date.
		/// </summary>
		private IMonitoringFolderItem cacheMesg;
        /// <summary>
        /// Each proxy field stays null until its property first connects; a new page instance
        /// connects again.
        /// </summary>
        private IHistoryListEx baseHistoryList;
        private IEventListEx baseEventList;
        private object baseMonitorObject;
        /// <summary>
        /// Built when the page object is constructed. Enum.Parse throws if the ProductTypeName
        /// setting does not match a ProductTypeEnum member name, and that failure happens before
        /// any page code runs.
        /// </summary>
        private IComputer localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName),
			AlbeNix.Email.Common.Settings.Settings.Default.LocalComputerName, AlbeNix.Email.Common.Settings.Settings.Default.RemotePort);

		/// <summary>
		/// Falls back to installation 1 when the setting is missing or empty; a non-numeric value
		/// makes Convert.ToInt32 throw FormatException.
		/// </summary>
		protected int InstallationId { get { return (!string.IsNullOrEmpty(ConfigurationSettings.AppSettings["InstallationId"]) ? Convert.ToInt32(ConfigurationSettings.AppSettings["InstallationId"]) : 1); } } 
		/// <summary>
		/// Reads as false unless the session explicitly holds true.
		/// </summary>
		protected bool IsForAdminPage { get { return (Session["IsForAdminPage"] != null && (bool)Session["IsForAdminPage"] ? true : false ); } set{ Session["IsForAdminPage"] = value; } } 
		/// <summary>
		/// Defaults the other way: a missing session value reads as true, so simple mode is on
		/// until something stores false.
		/// </summary>
		protected bool SimpleUserMode { get { return (Session["IsSimpleUserMode"] == null || (bool)Session["IsSimpleUserMode"] ? true : false ); } set{ Session["IsSimpleUserMode"] = value; } }
        /// <summary>
        /// With nothing stored, the default follows IsForAdminPage, giving "Admin" or "WebManager".
        /// </summary>
        protected String ActiveLink { get { return (String)(Session["ActiveLink"] == null ? (IsForAdminPage ? "Admin" : "WebManager") : Session["ActiveLink"]); } set { Session["ActiveLink"] = value; } }
        /// <summary>
        /// Resolved once per session. A non-empty DebugOverrideUser setting replaces the
        /// authenticated identity, and the chosen name is logged only when the user is first
        /// created.
        /// </summary>
        protected IDomainUser CurrentUser 
		{
			get
			{
                if (Session["CurrentUser"] == null)
                {
                    if (!string.IsNullOrEmpty(ConfigurationSettings.AppSettings["DebugOverrideUser"]))
                    {
                        Session["CurrentUser"] = new DomainUser(ConfigurationSettings.AppSettings["DebugOverrideUser"]);
                    }
                    else
                    {
                        Session["CurrentUser"] = new DomainUser(User.Identity.Name);
                    }
                    LogUtils.LogToFile("Current user={0}", (Session["CurrentUser"] as IDomainUser).Name);
                }
                return (Session["CurrentUser"] as IDomainUser);
			}
		}

        /// <summary>
        /// Yields a user only on non-admin pages when the options enable user-based lists;
        /// otherwise null is passed as the user argument to the email filter calls. Reading it
        /// loads Options and CurrentUser if they are not cached yet.
        /// </summary>
        protected IUser CurrentFilterUser
        { get { return (!IsForAdminPage && Options.UserBasedLists ? new User(CurrentUser.User) : null); } }
		
		/// <summary>
		/// Cached in Session after the first call, so permission changes on the server are not seen
		/// until a new session.
		/// </summary>
		protected IWebManagerUserPermissions CurrentUserPermissions
		{
			get
			{
				if(Session["CurrentUserPermissions"] == null)
				{
					// Without a user name, permissions of type Undefined with an empty recipient
					// list are stored instead of asking the server.
					if(CurrentUser == null || string.IsNullOrEmpty(CurrentUser.Name))
					{
						Session["CurrentUserPermissions"] = new WebManagerUserPermissions(AdminUserPermissionsTypeEnum.Undefined, null, null, null, new RecipientList());
					}
					else
					{
						Session["CurrentUserPermissions"] = BaseWebManagerFunctions.GetUserPermissions(InstallationId, CurrentUser);
					}
                    // The debug addresses are appended before caching. Because the cached object
                    // is reused, this runs only once per session.
                    if(!string.IsNullOrEmpty(ConfigurationSettings.AppSettings["DebugOverrideEmail"]))
                    {
                        (Session["CurrentUserPermissions"] as IWebManagerUserPermissions).EmailAddresses.AddRange(
                            new RecipientList(ConfigurationSettings.AppSettings["DebugOverrideEmail"]));
                    }
					
                    // Logging happens only on the first load, right after the session value is
                    // created.
                    LogUtils.LogToFile("Current permissions");
                    LogUtils.LogToFile("Type   :{0}", (Session["CurrentUserPermissions"] as IWebManagerUserPermissions).Type);
                    LogUtils.LogToFile("Email  :{0}", (Session["CurrentUserPermissions"] as IWebManagerUserPermissions).PrimaryEmailAddress);
                    LogUtils.LogToFile("Proxy  :{0}", (Session["CurrentUserPermissions"] as IWebManagerUserPermissions).EmailAddresses);
                    LogUtils.LogToFile("User ID:{0}", (Session["CurrentUserPermissions"] as IWebManagerUserPermissions).AdminUserId);
				}

			return (Session["CurrentUserPermissions"] as IWebManagerUserPermissions);
			}
		}

	    /// <summary>
	    /// Fetched once per session through BaseWebManagerFunctions, so the first read also opens
	    /// the remote connection. All option values are logged at that time.
	    /// </summary>
	    protected IWebManagerOptions Options
        {
            get
            {
                if (Session["CurrentWebManagerOptions"] == null)
                {
                    Session["CurrentWebManagerOptions"] = BaseWebManagerFunctions.GetWebManagerOptions(InstallationId);
                    LogUtils.LogToFile("Current options");
                    LogUtils.LogToFile("Link            :{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).Link);
                    LogUtils.LogToFile("Blacklist domain:{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).BlacklistDomain);
                    LogUtils.LogToFile("Blacklist email :{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).BlacklistEmail);
                    LogUtils.LogToFile("Blacklist Ip    :{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).BlacklistIp);
                    LogUtils.LogToFile("Whitelist domain:{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).WhitelistDomain);
                    LogUtils.LogToFile("Whitelist email :{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).WhitelistEmail);
                    LogUtils.LogToFile("Whitelist Ip    :{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).WhitelistIp);
                    LogUtils.LogToFile("User based lists:{0}", (Session["CurrentWebManagerOptions"] as IWebManagerOptions).UserBasedLists);
                }
                return (Session["CurrentWebManagerOptions"] as IWebManagerOptions);
            }
        }
        
        /// <summary>
        /// The SYS_SKIP_PROCESS_FOLDER_MESSAGES parameter is read with false as its last argument
        /// and negated. The result is cached under the session key ProcesFollowingRules and passed
        /// to Deliver as the rule-processing flag.
        /// </summary>
        protected bool ProcessFollowingRules
	    {
		    get
		    {
			    if(Session["ProcesFollowingRules"] == null)
			    {
    				Session["ProcesFollowingRules"] = 
					    (!BaseWebManagerFunctions.GetSystemParameter(InstallationId, "SYS_SKIP_PROCESS_FOLDER_MESSAGES", false));
			    }

			    return (bool)Session["ProcesFollowingRules"];
		    }
	    }
        
        /// <summary>
        /// All three properties view the same remote object through different interfaces. The as
        /// cast yields null if the object does not implement the interface.
        /// </summary>
        protected IMonitoringFolderItems BaseMonitorFolderItems
        { get { return (BaseMonitorObject as IMonitoringFolderItems); } }

        protected IWebManagerFunctions BaseWebManagerFunctions
        { get { return (BaseMonitorObject as IWebManagerFunctions); } }

        protected IWebManagerFilterOperations BaseWebManagerFilter
        { get { return (BaseMonitorObject as IWebManagerFilterOperations); } }

        /// <summary>
        /// Connects once per page instance and calls VerifyConnection so a dead endpoint fails here
        /// rather than on first use. Any failure logs the exception and stores the localized
        /// NoConnection text plus the exception message in Session["ErrorMessage"].
        /// Response.Redirect with endResponse true then ends the current request.
        /// </summary>
        protected object BaseMonitorObject
        {
            get
            {
                if (baseMonitorObject == null)
                {
                    try
                    {
                        baseMonitorObject = RemoteUtils.Connect(localComputer,
                            typeof(MonitoringFolderItems), AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                        (baseMonitorObject as IMonitoringFolderItems).VerifyConnection();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.LogToFile(ex.ToString());
                        // The resource manager is taken from Application["RM"], so it must be
                        // registered at application level before any connection error can be
                        // reported.
                        ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                        Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                        Response.Redirect("Error.aspx", true);
                    }
                }

                return baseMonitorObject;
            }
        }

        /// <summary>
        /// Same lazy connect-or-redirect pattern as BaseMonitorObject but without a verification
        /// call, so a bad endpoint may only fail on first use.
        /// </summary>
        protected IHistoryListEx BaseHistoryList
        {
            get
            {
                if (baseHistoryList == null)
                {
                    try
                    {
                        baseHistoryList = (RemoteUtils.Connect(localComputer, 
                            typeof(HistoryListEx), AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity) as IHistoryListEx);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.LogToFile(ex.ToString());
                        ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                        Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                        Response.Redirect("Error.aspx", true);
                    }
                }

                return baseHistoryList;
            }
        }

        /// <summary>
        /// Same lazy connect-or-redirect pattern as BaseHistoryList, connecting to the event list
        /// service.
        /// </summary>
        protected IEventListEx BaseEventList
        {
            get
            {
                if (baseEventList == null)
                {
                    try
                    {
                        baseEventList = (RemoteUtils.Connect(localComputer, 
                            typeof(EventListEx), AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity) as IEventListEx);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.LogToFile(ex.ToString());
                        ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                        Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                        Response.Redirect("Error.aspx", true);
                    }
                }

                return baseEventList;
            }
        }

        /// <summary>
        /// Asks the server for the folders visible under CurrentUserPermissions; any exception,
        /// including one from loading permissions, redirects to the error page.
        /// </summary>
        protected ISimpleMonitoringFolderList MonitoringFolderList
		{
			get
			{
                try
                {
                    if (cacheFolderList == null)
                    {
                        cacheFolderList = BaseWebManagerFunctions.GetFolders(InstallationId, CurrentUserPermissions, true);
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.LogToFile(ex.ToString());
                    ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                    Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                    Response.Redirect("Error.aspx", true);
                }

                return cacheFolderList;
			}
		}

        /// <summary>
        /// Builds a new flat list on every read. Only top-level folders with View permission are
        /// included, and each one brings its whole subtree without checking the children's View
        /// flag. Example: roots A (viewable, children B and C) and D (not viewable) give A, B, C.
        /// </summary>
        protected ISimpleMonitoringFolderList AllMonitoringFolderList
        {
            get
            {
                ISimpleMonitoringFolderList l = new SimpleMonitoringFolderList();
                foreach (ISimpleMonitoringFolder f in MonitoringFolderList)
                {
                    if(f.Permissions.View)
                    {
                        AllMonitoringFolderListEnum(f, l);
                    }
                }
                return l;
            }
        }

        /// <summary>
        /// Depth-first pre-order: each parent is added before its children, recursing to any depth.
        /// </summary>
        protected void AllMonitoringFolderListEnum(ISimpleMonitoringFolder f, ISimpleMonitoringFolderList l)
        {
            l.Add(f);
            foreach (ISimpleMonitoringFolder fc in f.Children)
            {
                AllMonitoringFolderListEnum(fc, l);
            }
        }

        /// <summary>
        /// Resolves the request's host name through DNS on every read and returns the first address
        /// as text. It is evaluated once per message inside DeliverToOther and MovetToFolder.
        /// </summary>
        protected string ClientIPAddress
        {
            get
            {
                IPHostEntry i = Dns.GetHostByName(Request.UserHostName);
                string c = string.Empty;
                if (i.AddressList[0] != null)
                {
                    IPAddress t = i.AddressList[0];
                    c = t.ToString();
                }
                return c;
            }
        }

        /// <summary>
        /// Each member has an explicit value, and the numbers do not follow declaration order, so
        /// moving members does not change them.
        /// </summary>
        public enum Actions
        {
            None = 0,
            AddIPToWhite = 1,
            AddEmailToWhite = 2,
            AddDomainToWhite = 3,
            AddIPToBlack = 6,
            AddEmailToBlack = 7,
            AddDomainToBlack = 8,
            MoveToFolder = 5,
            DeliverToOther = 4, 
            Delete = 9, 
            DeleteandBlack = 10, 
            Deliver = 11, 
            DeliverandWhite = 12,
            AddEmailDomainToWhite = 13,
            AddEmailDomainToBlack = 14,
        }

        /// <summary>
        /// Carries one requested action and its inputs to PerformActions. Each constructor sets
        /// only its own subset of fields, and the parameterless one leaves ParameterList null, so
        /// it must be set before PerformActions enumerates it.
        /// </summary>
        public class ActionEventArgs
        {
            public Actions ActionType;
            /// <summary>
            /// May hold folder items, history entries or plain values. The list builders turn each
            /// of these into strings, and the deliver and move workers cast every entry to a folder
            /// item.
            /// </summary>
            public List<object> ParameterList;
            public int FolderID;
            public string Recipient;
            public bool IsForHistoryMsg;
            /// <summary>
            /// Passed to every filter worker as bForceAdd; only the blacklist workers use it, to
            /// bypass their whitelist check.
            /// </summary>
            public bool ForceAddToFilter;
            public bool ForceAddLicensedUser;
            public ArrayList AlreadyExistsinOppList = new ArrayList();
            public ArrayList LicensedUsersList = new ArrayList();

            public ActionEventArgs()
            {
            }

            public ActionEventArgs(List<object> aList, Actions actionType)
            {
                ParameterList = aList;
                ActionType = actionType;
            }

            public ActionEventArgs(List<object> aList, Actions actionType, bool bIsForHistoryMsg)
            {
                ParameterList = aList;
                ActionType = actionType;
                IsForHistoryMsg = bIsForHistoryMsg;
            }

            public ActionEventArgs(List<object> aList, Actions actionType, bool bIsForHistoryMsg, int folderID)
            {
                ParameterList = aList;
                ActionType = actionType;
                FolderID = folderID;
                IsForHistoryMsg = bIsForHistoryMsg;
            }

            public ActionEventArgs(List<object> aList, Actions actionType, bool bIsForHistoryMsg, string recipient)
            {
                ParameterList = aList;
                ActionType = actionType;
                IsForHistoryMsg = bIsForHistoryMsg;
                Recipient = recipient;
            }
        }
        
        /// <summary>
        /// Collects the values handled by one action. Filter workers store the filter strings,
        /// while deliver and move store each message's sender address.
        /// </summary>
        public class ActionResult
        {
            public Actions ActionType;
            public ArrayList SuccessList = new ArrayList();
            public ArrayList FailedList = new ArrayList();
            public ArrayList SuccessFilterList = new ArrayList();
            public ArrayList FailedFilterList = new ArrayList();
            public String MovedToFolder;
            public String DeliveredTo;
            private bool succ = false;

            public ActionResult(Actions action)
            {
                ActionType = action;
            }

            /// <summary>
            /// Computed from the lists alone: true only with at least one success and no failures.
            /// An action that processed nothing therefore reports false.
            /// </summary>
            public bool Success
            {
                get { return (SuccessCount > 0 && FailedCount == 0 ? true : false); }
                set { succ = value; }
            }

            public int SuccessCount
            {
                get { return SuccessList.Count; }
            }

            public int FailedCount
            {
                get { return FailedList.Count; }
            }
        }

        /// <summary>
        /// Strings that do not parse as an IP address are skipped silently and appear in neither
        /// list. Both Success and SkippedAlreadyFound count as success. Any exception aborts the
        /// loop and redirects, so partial results are not returned.
        /// </summary>
        ActionResult AddIPaddressToWhiteList(List<String> aList, bool bForceAdd)
        {
            ActionResult ar = new ActionResult(Actions.AddIPToWhite);

            IPAddress objIP;

            try
            {
                foreach (String o in aList)
                {
                    if (IPAddress.TryParse(o, out objIP))
                    {
                        // Checking both lists keeps each string from being sent to the server or
                        // reported more than once per call.
                        if (!ar.SuccessList.Contains(o) && !ar.FailedList.Contains(o))
                        {
                            LogUtils.LogToFile("Adding '{0}' to whitelist", o);

                            FilterAddSkippedEnum fase;
                            fase = BaseWebManagerFilter.AddToFilter(InstallationId,
                                IpRangeTypeEnum.White, objIP);
                            switch (fase)
                            {
                                case FilterAddSkippedEnum.Success:
                                case FilterAddSkippedEnum.SkippedAlreadyFound:
                                    LogUtils.LogToFile("'{0}' added/already exists in whitelist", o);
                                    ar.SuccessList.Add(o);
                                    break;
                                default:
                                    LogUtils.LogToFile("'{0}' NOT added to whitelist", o);
                                    ar.FailedList.Add(o);
                                    break;
                            }
                        }
                        // Else this IP has already been added thru either checkbox selection or text box, skip it
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.LogToFile(ex.ToString());
                ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                Response.Redirect("Error.aspx", true);
            }

            return ar;
        }

        /// <summary>
        /// Every string is accepted without format checks. A value found by
        /// ExistsInWhitelistExclude is marked failed without calling AddToFilter. Entries are added
        /// with CurrentFilterUser, so with user-based lists they are scoped to the current user.
        /// </summary>
        ActionResult AddEmailToWhiteList(List<String> aList, bool bForceAdd)
        {
            ActionResult ar = new ActionResult(Actions.AddEmailToWhite);

            IEmailAddress objEmail;

            try
            {
                foreach (String o in aList)
                {
                    if (!ar.SuccessList.Contains(o) && !ar.FailedList.Contains(o))
                    {
                        LogUtils.LogToFile("Adding '{0}' to whitelist", o);
                        // The address object is built from the raw string; if the constructor
                        // throws, the catch below redirects and all earlier results are lost.
                        objEmail = new EmailAddress(o);

                        if (!BaseWebManagerFilter.ExistsInWhitelistExclude(
                            InstallationId, objEmail))
                        {
                            FilterAddSkippedEnum fase;
                            fase = BaseWebManagerFilter.AddToFilter(InstallationId,
                                    PredefinedFilterTypeEnum.White, objEmail, CurrentFilterUser);
                            switch (fase)
                            {
                                case FilterAddSkippedEnum.Success:
                                case FilterAddSkippedEnum.SkippedAlreadyFound:
                                    LogUtils.LogToFile("'{0}' added/already exists in whitelist", o);
                                    ar.SuccessList.Add(o);
                                    break;
                                default:
                                    LogUtils.LogToFile("'{0}' NOT added to whitelist", o);
                                    ar.FailedList.Add(o);
                                    break;
                            }
                        }
                        else
                        {
                            ar.FailedList.Add(o);
                        }
                        // Else this email has already been added thru either checkbox selection or text box, skip it
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.LogToFile(ex.ToString());
                ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                Response.Redirect("Error.aspx", true);
            }

            return ar;
        }

        /// <summary>
        /// Domain strings go through the email whitelist path unchanged; only the result's
        /// ActionType is relabelled afterwards.
        /// </summary>
        ActionResult AddDomainToWhiteList(List<String> aList, bool bForceAdd)
        {
            ActionResult ar = AddEmailToWhiteList(aList, bForceAdd);
            ar.ActionType = Actions.AddDomainToWhite;
            return ar;
        }

        /// <summary>
        /// Same email whitelist path, relabelled as AddEmailDomainToWhite.
        /// </summary>
        ActionResult AddEmailDomainToWhiteList(List<String> aList, bool bForceAdd)
        {
            ActionResult ar = AddEmailToWhiteList(aList, bForceAdd);
            ar.ActionType = Actions.AddEmailDomainToWhite;
            return ar;
        }

        ActionResult AddIPaddressToBlackList(List<String> aList, bool bForceAdd)
        {
            ActionResult ar = new ActionResult(Actions.AddIPToBlack);

            IPAddress objIP;

            try
            {
                foreach (String o in aList)
                {
                    if (IPAddress.TryParse(o, out objIP))
                    {
                        if (!ar.SuccessList.Contains(o) && !ar.FailedList.Contains(o))
                        {
                            LogUtils.LogToFile("Adding '{0}' to blacklist", o);

                            // bForceAdd is evaluated first, so when forcing, the whitelist lookup
                            // is skipped entirely.
                            if (bForceAdd || !BaseWebManagerFilter.ExistsInFilter(
                                    InstallationId, IpRangeTypeEnum.White, objIP))
                            {
                                FilterAddSkippedEnum fase;
                                fase = BaseWebManagerFilter.AddToFilter(InstallationId,
                                    IpRangeTypeEnum.Black, objIP);
                                switch (fase)
                                {
                                    case FilterAddSkippedEnum.Success:
                                    case FilterAddSkippedEnum.SkippedAlreadyFound:
                                        LogUtils.LogToFile("'{0}' added/already exists in blacklist", o);
                                        ar.SuccessList.Add(o);
                                        break;
                                    default:
                                        LogUtils.LogToFile("'{0}' NOT added to blacklist", o);
                                        ar.FailedList.Add(o);
                                        break;
                                }
                            }
                            else
                            {
                                ar.FailedList.Add(o);
                            }
                            // Else this IP has already been added thru either checkbox selection or text box, skip it
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.LogToFile(ex.ToString());
                ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                Response.Redirect("Error.aspx", true);
            }

            return ar;
        }

        /// <summary>
        /// Mirrors the IP blacklist check against the email whitelist, using CurrentFilterUser for
        /// both the lookup and the add. The lookup can find a value only in the same user scope it
        /// is added to.
        /// </summary>
        ActionResult AddEmailToBlackList(IList<String> aList, bool bForceAdd)
        {
            ActionResult ar = new ActionResult(Actions.AddEmailToBlack);

            IEmailAddress objEmail;

            try
            {
                foreach (String o in aList)
                {
                    if (!ar.SuccessList.Contains(o) && !ar.FailedList.Contains(o))
                    {
                        LogUtils.LogToFile("Adding '{0}' to blacklist", o);

                        objEmail = new EmailAddress(o);

                        if (bForceAdd || !BaseWebManagerFilter.ExistsInFilter(
                            InstallationId, PredefinedFilterTypeEnum.White, objEmail, CurrentFilterUser))
                        {
                            FilterAddSkippedEnum fase;
                            fase = BaseWebManagerFilter.AddToFilter(InstallationId,
                                PredefinedFilterTypeEnum.Black, objEmail, CurrentFilterUser);
                            switch (fase)
                            {
                                case FilterAddSkippedEnum.Success:
                                case FilterAddSkippedEnum.SkippedAlreadyFound:
                                    LogUtils.LogToFile("'{0}' added/already exists in blacklist", o);
                                    ar.SuccessList.Add(o);
                                    break;
                                default:
                                    LogUtils.LogToFile("'{0}' NOT added to blacklist", o);
                                    ar.FailedList.Add(o);
                                    break;
                            }
                        }
                        else
                        {
                            ar.FailedList.Add(o);
                        }
                        // Else this email has already been added thru either checkbox selection or text box, skip it
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.LogToFile(ex.ToString());
                ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
                Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + ex.Message + ")";
                Response.Redirect("Error.aspx", true);
            }

            return ar;
        }

        /// <summary>
        /// Domain strings go through the email blacklist path unchanged, with the result's
        /// ActionType relabelled.
        /// </summary>
        ActionResult AddDomainToBlackList(IList<String> aList, bool bForceAdd)
        {
            ActionResult ar = AddEmailToBlackList(aList, bForceAdd);
            ar.ActionType = Actions.AddDomainToBlack;
            return ar;
        }

        /// <summary>
        /// Same email blacklist path, relabelled as AddEmailDomainToBlack.
        /// </summary>
        ActionResult AddEmailDomainToBlackList(IList<String> aList, bool bForceAdd)
        {
            ActionResult ar = AddEmailToBlackList(aList, bForceAdd);
            ar.ActionType = Actions.AddEmailDomainToBlack;
            return ar;
        }

        /// <summary>
        /// The foreach casts every entry to IMonitoringFolderItem, so other entry types throw
        /// InvalidCastException. Messages whose folder is not in the user's folder list are skipped
        /// silently, as are messages the server no longer returns or already marks Delivered. There
        /// is no try/catch here, so exceptions reach the caller.
        /// </summary>
        ActionResult DeliverToOther(IList<Object> aList, string Recipient)
        {
            ActionResult ar = new ActionResult(Actions.DeliverToOther);

            foreach (IMonitoringFolderItem o in aList)
            {
                // The folder lookup limits the action to folders the current user can see; a null
                // result skips the message without recording it.
                cacheFolder = MonitoringFolderList.Get(o.MonitoringFolderId, true);
                if (cacheFolder != null)
                {
                    // The item is fetched again from the server so the Delivered check uses its
                    // current status, not the copy held by the page.
                    cacheMesg = BaseMonitorFolderItems.GetItem(InstallationId, cacheFolder.Id, o.Guid);
                    if (cacheMesg != null && cacheMesg.Status != MonitoringFolderStatusEnum.Delivered)
                    {
                        MonitoringFolderActionEnum mfae;
                            // Sends to the single typed-in recipient and passes
                            // ProcessFollowingRules as the rule flag; the last argument is fixed
                            // at false.
                            mfae = BaseMonitorFolderItems.Deliver(CurrentUser, ClientIPAddress, cacheMesg, new RecipientList(Recipient), ProcessFollowingRules, false);

                        switch (mfae)
                        {
                            case MonitoringFolderActionEnum.Success:
                                // Results record the sender address, so two messages from the same
                                // sender produce two entries.
                                ar.SuccessList.Add(cacheMesg.Sender.Address);
                                break;
                            default:
                                ar.FailedList.Add(cacheMesg.Sender.Address);
                                break;
                        }
                        // Set only when at least one message was attempted, so it stays null if
                        // every message was skipped.
                        ar.DeliveredTo = Recipient;
                    }
                }
            }
            return ar;
        }

        /// <summary>
        /// Uses the same visibility and Delivered checks as DeliverToOther. The server move call
        /// depends on the user's role: only a Manager on the admin page moves without passing the
        /// user's email addresses.
        /// </summary>
        ActionResult MovetToFolder(IList<Object> aList, int toFolderID)
        {
            ActionResult ar = new ActionResult(Actions.MoveToFolder);

            foreach (IMonitoringFolderItem o in aList)
            {
                cacheFolder = MonitoringFolderList.Get(o.MonitoringFolderId, true);
                if (cacheFolder != null)
                {
                    cacheMesg = BaseMonitorFolderItems.GetItem(InstallationId, cacheFolder.Id, o.Guid);
                    if (cacheMesg != null && cacheMesg.Status != MonitoringFolderStatusEnum.Delivered)
                    {
                        MonitoringFolderActionEnum mfae = MonitoringFolderActionEnum.Skipped;

                        // Non-managers, and managers outside the admin page, pass
                        // CurrentUserPermissions.EmailAddresses, which the Move overload receives
                        // alongside the message.
                        switch (CurrentUserPermissions.Type)
                        {
                            case AdminUserPermissionsTypeEnum.Manager:
                                if (IsForAdminPage)
                                {
                                    mfae = BaseMonitorFolderItems.Move(
                                        CurrentUser, ClientIPAddress, cacheMesg, toFolderID);
                                }
                                else
                                {
                                    mfae = BaseMonitorFolderItems.Move(
                                        CurrentUser, ClientIPAddress, cacheMesg, toFolderID, CurrentUserPermissions.EmailAddresses);
                                }
                                break;
                            default:
                                mfae = BaseMonitorFolderItems.Move(
                                    CurrentUser, ClientIPAddress, cacheMesg, toFolderID, CurrentUserPermissions.EmailAddresses);
                                break;
                        }
                        
                        switch (mfae)
                        {
                            case MonitoringFolderActionEnum.Success:
                                ar.SuccessList.Add(cacheMesg.Sender.Address);
                                break;
                            default:
                                ar.FailedList.Add(cacheMesg.Sender.Address);
                                break;
                        }
                        // The target folder's name is looked up in the user's folder list after
                        // each attempt; the value is overwritten each time and ends up the same.
                        ar.MovedToFolder = MonitoringFolderList.Get(toFolderID, true).Name;
                    }
                }
            }
            return ar;
        }

        /// <summary>
        /// Folder items contribute both Sender and From addresses, history entries only the sender,
        /// each once. Any other object is added through ToString without the duplicate check; the
        /// worker later skips those duplicates. Example: an item with sender a@x and from b@x plus
        /// a history entry from a@x gives a@x, b@x.
        /// </summary>
        public List<String> GetEmailAddressList(List<Object> aList)
        {
            List<String> array = new List<String>();

            foreach (Object o in aList)
            {
                if (o is IMonitoringFolderItem)
                {
                    if (!array.Contains((o as IMonitoringFolderItem).Sender.Address))
                        array.Add((o as IMonitoringFolderItem).Sender.Address);
                    if (!array.Contains((o as IMonitoringFolderItem).From.Address))
                        array.Add((o as IMonitoringFolderItem).From.Address);
                }
                else if (o is IHistoryEx)
                {
                    if (!array.Contains((o as IHistoryEx).Sender.Address))
                        array.Add((o as IHistoryEx).Sender.Address);
                }
                else
                {
                    array.Add(o.ToString());
                }
            }
            return array;
        }

        /// <summary>
        /// Uses each sender's EmailDomain. Only items and history entries are de-duplicated here,
        /// and other objects are passed through as text.
        /// </summary>
        public List<String> GetDomainList(List<Object> aList)
        {
            List<String> array = new List<String>();

            foreach (Object o in aList)
            {
                if (o is IMonitoringFolderItem)
                {
                    if (!array.Contains((o as IMonitoringFolderItem).Sender.EmailDomain))
                        array.Add((o as IMonitoringFolderItem).Sender.EmailDomain);
                }
                else if (o is IHistoryEx)
                {
                    if (!array.Contains((o as IHistoryEx).Sender.EmailDomain))
                        array.Add((o as IHistoryEx).Sender.EmailDomain);
                }
                else
                {
                    array.Add(o.ToString());
                }
            }
            return array;
        }

        /// <summary>
        /// Converts each item's or history entry's IpAddress to text and de-duplicates it; other
        /// objects become text as they are. The IP workers later drop any string that does not
        /// parse as an address.
        /// </summary>
        public List<String> GetIPList(List<Object> aList)
        {
            List<String> array = new List<String>();

            string strTemp;

            foreach (Object o in aList)
            {
                if (o is IMonitoringFolderItem)
                {
                    strTemp = (o as IMonitoringFolderItem).IpAddress.ToString();
                    if (!array.Contains(strTemp))
                        array.Add(strTemp);
                }
                else if (o is IHistoryEx)
                {
                    strTemp = (o as IHistoryEx).IpAddress.ToString();
                    if (!array.Contains(strTemp))
                        array.Add(strTemp);
                }
                else
                {
                    array.Add(o.ToString());
                }
            }
            return array;
        }

        /// <summary>
        /// Each filter action first reduces ParameterList to strings with the matching list builder
        /// and then calls one worker. Deliver and move pass the raw items.
        /// </summary>
        protected virtual ActionResult PerformActions(ActionEventArgs e)
        {
            switch (e.ActionType)
            {
                case Actions.AddDomainToBlack:
                    return AddDomainToBlackList(GetDomainList(e.ParameterList), e.ForceAddToFilter);
                case Actions.AddDomainToWhite:
                    return AddDomainToWhiteList(GetDomainList(e.ParameterList), e.ForceAddToFilter);
                case Actions.AddEmailToBlack:
                    return AddEmailToBlackList(GetEmailAddressList(e.ParameterList), e.ForceAddToFilter);
                case Actions.AddEmailToWhite:
                    return AddEmailToWhiteList(GetEmailAddressList(e.ParameterList), e.ForceAddToFilter);
                case Actions.AddIPToBlack:
                    return AddIPaddressToBlackList(GetIPList(e.ParameterList), e.ForceAddToFilter);
                case Actions.AddIPToWhite:
                    return AddIPaddressToWhiteList(GetIPList(e.ParameterList), e.ForceAddToFilter);
                case Actions.AddEmailDomainToWhite:
                    // The combined email-domain actions are handled only for history messages;
                    // otherwise the break falls through to the empty None result.
                    if (e.IsForHistoryMsg)
                    {
                        return AddDomainToWhiteList(GetDomainList(e.ParameterList), e.ForceAddToFilter);
                    }
                    break;
                case Actions.AddEmailDomainToBlack:
                    if (e.IsForHistoryMsg)
                    {
                        return AddEmailDomainToBlackList(GetDomainList(e.ParameterList), e.ForceAddToFilter);
                    }
                    break;
                case Actions.DeliverToOther:
                    return DeliverToOther(e.ParameterList, e.Recipient);
                case Actions.MoveToFolder:
                    return MovetToFolder(e.ParameterList, e.FolderID);
            }
            // Reached for None, Delete, DeleteandBlack, Deliver and DeliverandWhite, and for
            // non-history email-domain actions. The result is empty, so its Success is false.
            return new ActionResult(Actions.None);
        }	
	}
}
