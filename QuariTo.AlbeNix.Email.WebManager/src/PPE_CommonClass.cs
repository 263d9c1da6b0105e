/*
 * Provides the shared page logic for a web manager of monitored mail folders: settings read from
 * AppSettings, per-user state kept in Session, folder and action drop-downs, and the delete,
 * deliver, whitelist and blacklist actions on selected folder items. PerformActions routes an
 * ActionEventArgs to one of four action methods; each checks folder permissions, refetches the
 * items, calls BaseMonitorFolderItems and records sender addresses in an ActionResult.
 * ShowConfirmation stores the arguments and a computed SConfirmationInfo in Session before
 * redirecting to Confirmation.aspx. Failures set the session error text and redirect to
 * Error.aspx. SetCulture sets the thread's UI culture from the browser before resource strings are
 * read.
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
using QuariTo.AlbeNix.Email.Data.Common;
using System.Net;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Net.Mail;

namespace QuariTo.AlbeNix.Email.WebManager {
  /// <summary>
  /// PerformActions is overridden here to handle the four delete and deliver action types itself,
  /// and every other action type is handed to the PPE_MoreActions implementation.
  /// </summary>
  public class PPE_CommonClass: PPE_MoreActions {
    #region Fields
    /// <summary>
    /// Scratch slot for the folder of the item being processed; each action method overwrites it
    /// once per list item, so after a call it holds the folder of the last item looked up.
    /// </summary>
    ISimpleMonitoringFolder cacheFolder;
    /// <summary>
    /// Holds the item as refetched from BaseMonitorFolderItems inside the action loops, not the
    /// instance passed in the list; it is reassigned per item and may be null or a Deleted item
    /// afterwards.
    /// </summary>
    IMonitoringFolderItem cacheMesg;
    #endregion
    public PPE_CommonClass() {
    }
    #region Protected Properties

    #region Configuration
    /// <summary>
    /// A missing or empty PageSize setting gives 25. Convert.ToInt32 throws FormatException for
    /// text such as "abc", and this getter has no catch around it.
    /// </summary>
    protected int PageSize {
      get {
        if((ConfigurationSettings.AppSettings["PageSize"]!=null) && (ConfigurationSettings.AppSettings["PageSize"]!=string.Empty))
          return Convert.ToInt32(ConfigurationSettings.AppSettings["PageSize"]);        
        return 25;//Default value
      }
    }
    /// <summary>
    /// Missing or empty gives 0; otherwise the same Convert.ToInt32 parsing as PageSize, with no
    /// catch.
    /// </summary>
    protected int PermissionsMode {
      get {
        if((ConfigurationSettings.AppSettings["PermissionsMode"]!=null) && (ConfigurationSettings.AppSettings["PermissionsMode"]!=string.Empty))
          return Convert.ToInt32(ConfigurationSettings.AppSettings["PermissionsMode"]);        
        return 0;//Default value
      }
    }
    /// <summary>
    /// True only when the BlacklistIP setting parses to exactly 1: "1" gives true, "0" or "2" give
    /// false, and text Convert.ToInt32 rejects is swallowed by the catch and also gives false.
    /// PerformActions passes this as the AddSenderIP flag for DeleteandBlack.
    /// </summary>
    protected bool BlacklistIP {
      get {
        try {
          if((ConfigurationSettings.AppSettings["BlacklistIP"]!=null) && (ConfigurationSettings.AppSettings["BlacklistIP"]!=string.Empty))
            return Convert.ToInt32(ConfigurationSettings.AppSettings["BlacklistIP"])==1;
        }
        catch {
        }
        return false;
      }
    }
    /// <summary>
    /// Same parsing as BlacklistIP; PerformActions passes it as the AddSenderIP flag for
    /// DeliverandWhite, so the sender IP is whitelisted only when the setting is 1.
    /// </summary>
    protected bool WhitelistIP {
      get {
        try {
          if((ConfigurationSettings.AppSettings["WhitelistIP"]!=null) && (ConfigurationSettings.AppSettings["WhitelistIP"]!=string.Empty))
            return Convert.ToInt32(ConfigurationSettings.AppSettings["WhitelistIP"])==1;
        }
        catch {
        }
        return false;
      }
    }
    /// <summary>
    /// ShowConfirmation fills this before redirecting to Confirmation.aspx. Reads give an empty
    /// string when nothing has been stored in this session.
    /// </summary>
    public string LastVisitedPage {
      get {
        if(Session["LastVisitedPage"]!=null)
          return (string)Session["LastVisitedPage"];
        return string.Empty;
      }
      set {
        Session["LastVisitedPage"]=value;
      }
    }
    /// <summary>
    /// Every error path in this class writes this session key before redirecting to Error.aspx;
    /// some catch blocks write Session["ErrorMessage"] directly, which is the same key.
    /// </summary>
    protected string ErrorMessage {
      get {
        if(Session["ErrorMessage"]!=null)
          return (string)Session["ErrorMessage"];
        return string.Empty;
      }
      set {
        Session["ErrorMessage"]=value;
      }
    }
    /// <summary>
    /// When the session holds nothing, the getter returns a new ActionEventArgs that is not stored,
    /// so changes to it are lost unless it is assigned back through the setter.
    /// </summary>
    protected PPE_MoreActions.ActionEventArgs SessionActionEventArgs {
      get {
        if(Session["ActionEventArgs"]!=null)
          return (PPE_MoreActions.ActionEventArgs)Session["ActionEventArgs"];
        return new ActionEventArgs();
      }
      set {
        Session["ActionEventArgs"]=value;
      }
    }
    /// <summary>
    /// As with SessionActionEventArgs the fallback is not stored. It is the parameterless struct
    /// value, so its ArrayList fields are null, unlike values built through the
    /// SConfirmationInfo(Actions) constructor.
    /// </summary>
    protected SConfirmationInfo SessionConfimationInfo {
      get {
        if(Session["ConfirmationInfo"]!=null)
          return (SConfirmationInfo)Session["ConfirmationInfo"];
        return new SConfirmationInfo();
      }
      set {
        Session["ConfirmationInfo"]=value;
      }
    }
    /// <summary>
    /// When the session is empty each read returns a fresh list, so calling Add on the result does
    /// not persist anything; assign the whole list back to keep it.
    /// </summary>
    protected List<IMonitoringFolderItem> SessionMessagesKey {
      get {
        if(Session["MessagesKey"]!=null)
          return (List<IMonitoringFolderItem>)Session["MessagesKey"];
        return new List<IMonitoringFolderItem>();
      }
      set {
        Session["MessagesKey"]=value;
      }
    }
    #endregion
    /// <summary>
    /// Reads the UI culture that SetCulture sets from the browser. A neutral culture such as "fr"
    /// gets the fixed fallback pattern, while a specific one such as "fr-FR" supplies its own short
    /// date pattern.
    /// </summary>
    protected string CurrentDateFormat {
      get {
            if (!Thread.CurrentThread.CurrentUICulture.IsNeutralCulture)
                return Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern;
          return "M/dd/yyyy"; //Default value
      }
    }
    #endregion
    #region Protected Methodes
    #region LoadFolderList
    /// <summary>
    /// Looks up the localized default caption and delegates to the two-argument overload, so the
    /// first entry appears in the browser's language.
    /// </summary>
    protected void LoadFolderListEx( DropDownList comboFolderList ) {
      SetCulture();
      ResourceUtils ru = new ResourceUtils( (ResourceManager)Application[ "RM" ] );
      LoadFolderListEx( comboFolderList, ru.GetString( "FolderList_DefaultItem" ) );
    }
    /// <summary>
    /// Binds every folder of AllMonitoringFolderList by Name and Id, then inserts the caption at
    /// index 0 with value "0". The insert has to follow DataBind, because binding rebuilds the item
    /// list and would drop an item added earlier. Value 0 is also the FolderID that GetMessageCount
    /// counts across folders.
    /// </summary>
    protected void LoadFolderListEx(DropDownList comboFolderList, string DefaultItemText) {
      SetCulture();
      ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
      comboFolderList.DataSource = AllMonitoringFolderList;
      comboFolderList.DataTextField = "Name";
      comboFolderList.DataValueField = "Id";
      comboFolderList.DataBind();
      comboFolderList.Items.Insert(0, new ListItem(DefaultItemText, "0"));
    }
    /// <summary>
    /// Same as the DropDownList overload, for a server-side HTML select element.
    /// </summary>
    protected void LoadFolderListEx( HtmlSelect comboFolderList ) {
      SetCulture();
      ResourceUtils ru = new ResourceUtils( (ResourceManager)Application[ "RM" ] );
      LoadFolderListEx( comboFolderList, ru.GetString( "FolderList_DefaultItem" ) );
    }
    /// <summary>
    /// HtmlSelect counterpart of the DropDownList overload: same Name and Id binding and the same
    /// "0" entry inserted after binding.
    /// </summary>
    protected void LoadFolderListEx(HtmlSelect comboFolderList, string DefaultItemText) {
      SetCulture();
      ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
      comboFolderList.DataSource = AllMonitoringFolderList;
      comboFolderList.DataTextField = "Name";
      comboFolderList.DataValueField = "Id";
      comboFolderList.DataBind();
      comboFolderList.Items.Insert(0, new ListItem(DefaultItemText, "0"));
    }
    #endregion
    #region LoadActionList
    /// <summary>
    /// Loads available actions into combo box
    /// </summary>
    /// <param name="comboActionList"></param>
    protected void LoadActionsListEx(DropDownList comboActionList) {
      SetCulture();
      ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
      // The selection is captured before Items.Clear and restored afterwards by position, not by
      // value. An administrator list has 11 entries and a non-administrator list 6, so index 2 is
      // WLEM for an administrator but WLDN for everyone else.
      int preSelectedIndex = comboActionList.SelectedIndex;
      comboActionList.Items.Clear();
      // The default entry and the separator rows carry no action code as their value; only the
      // coded entries such as WLEM or BLDN name an action.
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_Default"), ""));
      // WLIP, D2O, M2O, the second separator and BLIP are added only for administrators; the email
      // and domain entries for both lists appear for every user.
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddIP2WList"), "WLIP"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddEmail2WList"), "WLEM"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddDomain2WList"), "WLDN"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_EmptyLine"), ""));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_Deliver2Other"), "D2O"));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_Move2Folder"), "M2O"));      
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_EmptyLine"), ""));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddIP2BList"), "BLIP"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddEmail2BList"), "BLEM"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddDomain2BList"), "BLDN"));
      // Zero or a negative index (nothing selected before) resets the list to the default entry at
      // index 0.
      comboActionList.SelectedIndex = preSelectedIndex > 0 ? preSelectedIndex : 0;
    }
    /// <summary>
    /// Same entries, permission gates and positional restore as the DropDownList overload, for an
    /// HtmlSelect.
    /// </summary>
    protected void LoadActionsListEx(HtmlSelect comboActionList) {
      SetCulture();
      ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
      int preSelectedIndex = comboActionList.SelectedIndex;
      comboActionList.Items.Clear();
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_Default"), ""));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddIP2WList"), "WLIP"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddEmail2WList"), "WLEM"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddDomain2WList"), "WLDN"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_EmptyLine"), ""));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_Deliver2Other"), "D2O"));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_Move2Folder"), "M2O"));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_EmptyLine"), ""));
      if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) //available for admins only
        comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddIP2BList"), "BLIP"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddEmail2BList"), "BLEM"));
      comboActionList.Items.Add(new ListItem(ru.GetString("MoreActions_Item_AddDomain2BList"), "BLDN"));
      comboActionList.SelectedIndex = preSelectedIndex > 0 ? preSelectedIndex : 0;
    }
    #endregion
    /// <summary>
    /// Return list of addresses striped of duplicates
    /// </summary>
    /// <param name="inputList">Input address list</param>
    /// <param name="ignoreCase">Caes ignoring flag</param>
    /// <returns>Strioed address list</returns>
    protected ArrayList StripStringDuplicates( ArrayList inputList, bool ignoreCase) {
      ArrayList retValue = new ArrayList();
      foreach (string str in inputList)
        if(str.Length>0) {//Ignore empty strings
          // ArrayList.Contains compares strings with Equals, which is ordinal, so the lower-casing
          // is applied both to the lookup and to the value added.
          if(!retValue.Contains(ignoreCase?str.ToLower():str))
            retValue.Add(ignoreCase?str.ToLower():str);
        }
      return retValue;
    }
   
    /// <summary>
    /// Check input to be domain if NOT email or Ip address
    /// </summary>
    /// <param name="emailAddress">input address</param>
    /// <returns>Flag that input is domain name</returns>
    protected bool addressIsDomain(string emailAddress) {
      if(emailAddress.StartsWith("@")||emailAddress.IndexOf("@")==-1)//New format or wrong or email
        return true;
      return false;
    }
    /// <summary>
    /// Check input to be email address
    /// </summary>
    /// <param name="emailAddress">input address</param>
    /// <returns>Flag that input is email address</returns>
    protected bool addressIsEmail(string emailAddress) {
      // Needs '@' after at least one character: "a@b" gives true, "@b.com" gives false because
      // IndexOf returns 0. For any non-null string exactly one of addressIsDomain and
      // addressIsEmail is true, the empty string counting as a domain.
      if(emailAddress.IndexOf("@")>0)
        return true;
      return false;
    }
    /// <summary>
    /// Check address to have wildcard inside
    /// </summary>
    protected bool addressHasWildcard(string emailAddress) {
      if(emailAddress.IndexOf("?")!=-1||emailAddress.IndexOf("*")!=-1)
        return true;
      return false;
    }
    #region Monitoring
    /// <summary>
    /// Connects to User Manager object
    /// </summary>
    public void ConnectToMonitorObject()  {
      // Two checks in order: a null BaseMonitorFolderItems leads to Error.aspx with NoConnection
      // text, otherwise a NotAllowed permission type leads there with NoAuthorization.
      // ErrorMessage is set before each redirect because Redirect with true ends the request.
      SetCulture();
      ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
      if(BaseMonitorFolderItems!=null) {
        SetCulture();
        if(CurrentUserPermissions.Type==AdminUserPermissionsTypeEnum.NotAllowed) {
          ErrorMessage=ru.GetString("NoAuthorization");
          Response.Redirect("Error.aspx",true);//Error page
        }
      }
      else { 
        ErrorMessage=ru.GetString("NoConnection");
        Response.Redirect("Error.aspx",true);
      }
    }
    /// <summary>
    /// Returns messages count in folder
    /// </summary>
    /// <param name="FolderID"></param>
    /// <returns></returns>
    public int GetMessageCount(int FolderID) {
      // Makes one of six ItemCount calls. FolderID 0 counts across folders, any other value within
      // that folder; an administrator on an admin page gets the unrestricted count, an
      // administrator elsewhere is limited to their own email addresses, and every other
      // permission type also passes the permission object.
      int retValue = 0;
      try {
        if(FolderID == 0) {
          switch(CurrentUserPermissions.Type) {
            case AdminUserPermissionsTypeEnum.Administrator:
              if(IsForAdminPage) {
                retValue = BaseMonitorFolderItems.ItemCount(InstallationId);
              }
              else {
                retValue = BaseMonitorFolderItems.ItemCount(InstallationId, CurrentUserPermissions.EmailAddresses);
              }
              break;
            default:
              retValue = BaseMonitorFolderItems.ItemCount( InstallationId, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses );
              break;
          }
        } else {
          switch(CurrentUserPermissions.Type) {
            case AdminUserPermissionsTypeEnum.Administrator:
              if(IsForAdminPage) {
                retValue = BaseMonitorFolderItems.ItemCount( InstallationId, FolderID );
              }
              else {
                retValue = BaseMonitorFolderItems.ItemCount( InstallationId, FolderID, CurrentUserPermissions.EmailAddresses );
              }
              break;
            default:
              retValue = BaseMonitorFolderItems.ItemCount( InstallationId, FolderID, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses );
              break;
          }
        }
      }
      catch(Exception exc) {
        // Any failure is logged, turned into NoConnection text plus the exception message in the
        // session, and redirected with endResponse true, so the return below is reached only when
        // counting succeeds.
        LogUtils.LogToFile(exc.ToString());
        ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
        Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + exc.Message + ")";
        Response.Redirect("Error.aspx", true);
      }
      return retValue;
    }
    /// <summary>
    /// Gets folder item from ID
    /// </summary>
    /// <param name="guid"></param>
    /// <returns></returns>
    public IMonitoringFolderItem GetMessageFromID(Guid guid) {
      // Looks the item up across the installation by Guid alone; errors go to Error.aspx as in
      // GetMessageCount, so a null result comes from GetItem itself.
      try {
        return BaseMonitorFolderItems.GetItem(InstallationId, guid);
      } catch(Exception exc) {
        LogUtils.LogToFile(exc.ToString());
        ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
        Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + exc.Message + ")";
        Response.Redirect("Error.aspx", true);
      }
      return null;
    }
    /// <summary>
    /// Gets folder item from ID
    /// </summary>
    /// <param name="guid"></param>
    /// <returns></returns>
    public IMonitoringFolderItem GetMessageFromID(int FolderID, Guid guid) {
      // Also passes the folder id, the same lookup form the action methods use after resolving an
      // item's folder.
      try {
        return BaseMonitorFolderItems.GetItem(InstallationId, FolderID, guid);
      } catch(Exception exc) {
        LogUtils.LogToFile(exc.ToString());
        ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
        Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + exc.Message + ")";
        Response.Redirect("Error.aspx", true);
      }
      return null;
    }
    /// <summary>
    /// Gets folder id by message id
    /// </summary>
    /// <param name="id">Log message id</param>
    /// <returns>Folder id</returns>
    public int GetFolderID(Guid id) {
      // Delegates to the two-argument overload and discards its folder name output, returning only
      // the id.
      string temp = "";
      return GetFolderID(id, out temp);
    }
    /// <summary>
    /// Gets folder id by message id
    /// </summary>
    /// <param name="id">Log message id</param>
    /// <returns>Folder id</returns>
    public int GetFolderID(Guid id, out string FolderName) {
      // Loads the item by Guid, then returns its MonitoringFolderId only if a folder with that id
      // is in AllMonitoringFolderList; an unknown item or a folder absent from that list gives 0.
      // Exceptions from GetItem are not caught here.
      FolderName = string.Empty;
      IMonitoringFolderItem log = BaseMonitorFolderItems.GetItem(InstallationId, id);
      if(log != null) {
        foreach(ISimpleMonitoringFolder fld in AllMonitoringFolderList) {
          if(fld.Id == log.MonitoringFolderId)
            return fld.Id;
        }
      }
      return 0;
    }
    /// <summary>
    /// Delete selected messages
    /// </summary>
    /// <param name="aList">message list</param>
    /// <returns>Number of success deleted messages</returns>
    public ActionResult DeleteMessages( List<object> aList ) {
      // For each item: resolve its folder with MonitoringFolderList.Get, stop on an error page if
      // that folder lacks Delete permission, refetch the item by folder and Guid, and delete only
      // if it still exists and is not already Deleted. Items whose folder or refetched item is
      // null, or already Deleted, land in neither result list.
      ActionResult retValue = new ActionResult(Actions.Delete);
      foreach(IMonitoringFolderItem mitem in aList) { //check permissions
        cacheFolder = MonitoringFolderList.Get(mitem.MonitoringFolderId, true);
            if (cacheFolder != null)
            {
                // One item in a folder without Delete permission stops the whole batch at that
                // item; items handled earlier in the loop are not rolled back.
                if (!cacheFolder.Permissions.Delete)
                {
                    SetCulture();
                    ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
                    ErrorMessage = ru.GetString("NoRightDelete");
                    Response.Redirect("Error.aspx");
                    break;
                }
                //try to get message
                cacheMesg = BaseMonitorFolderItems.GetItem(InstallationId, cacheFolder.Id, mitem.Guid);
                // The existence and status checks use the refetched item, not the instance passed
                // in aList.
                if (cacheMesg != null && cacheMesg.Status != MonitoringFolderStatusEnum.Deleted)
                {
                    MonitoringFolderActionEnum res = MonitoringFolderActionEnum.Unknown;
                    // Same three-way choice as GetMessageCount: only an administrator on an admin
                    // page deletes without passing their email addresses.
                    switch (CurrentUserPermissions.Type)
                    {
                        case AdminUserPermissionsTypeEnum.Administrator:
                            if(IsForAdminPage) {
                              res = BaseMonitorFolderItems.Delete(CurrentUser, ClientIPAddress, cacheMesg);
                            }
                            else {
                              res = BaseMonitorFolderItems.Delete(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses);
                            }
                            break;
                        default:
                            res = BaseMonitorFolderItems.Delete(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses);
                            break;
                    }
                    LogUtils.LogToFile("Delete result: {0}", res);
                    switch (res)
                    {
                        case MonitoringFolderActionEnum.Success:
                            // The lists record the sender address, not the item, so two messages
                            // from one sender add the same address twice.
                            retValue.SuccessList.Add(cacheMesg.Sender.Address);//Increment counter of deleted messages
                            break;
                        default:
                            retValue.FailedList.Add(cacheMesg.Sender.Address);
                            break;
                    }

                }
            }
        }
        return retValue;
    }
    /// <summary>
    /// Deliver selected messages
    /// </summary>
    /// <param name="aList">Message list</param>
    /// <returns>Number of success deliveried messages</returns>
    public ActionResult DeliverMessages( List<object> aList ) {
      // Same loop shape as DeleteMessages, but gated on the folder's Create permission and calling
      // Deliver; ProcessFollowingRules is passed through and the last argument is always false.
      ActionResult retValue = new ActionResult(Actions.Deliver);
      foreach(IMonitoringFolderItem mitem in aList) { //check permissions
        cacheFolder = MonitoringFolderList.Get(mitem.MonitoringFolderId, true);
            if (cacheFolder != null)
            {
                // A missing Create permission ends the batch on Error.aspx with NoRightDeliver.
                if (!cacheFolder.Permissions.Create)
                {
                    SetCulture();
                    ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
                    ErrorMessage = ru.GetString("NoRightDeliver");
                    Response.Redirect("Error.aspx");
                    break;
                }
                //try to get message
                cacheMesg = BaseMonitorFolderItems.GetItem(InstallationId, cacheFolder.Id, mitem.Guid);
                if (cacheMesg != null && cacheMesg.Status != MonitoringFolderStatusEnum.Deleted)
                {
                    MonitoringFolderActionEnum res = MonitoringFolderActionEnum.Unknown;
                    switch (CurrentUserPermissions.Type)
                    {
                        case AdminUserPermissionsTypeEnum.Administrator:
                            if(IsForAdminPage) {
                              res = BaseMonitorFolderItems.Deliver(CurrentUser, ClientIPAddress, cacheMesg, ProcessFollowingRules, false);
                            }
                            else {
                              res = BaseMonitorFolderItems.Deliver(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses, ProcessFollowingRules, false);
                            }
                            break;
                        default:
                            res = BaseMonitorFolderItems.Deliver(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses, ProcessFollowingRules, false);
                            break;
                    }
                    LogUtils.LogToFile("Deliver result: {0}", res);
                    switch (res) {
                        case MonitoringFolderActionEnum.Success:
                            retValue.SuccessList.Add(cacheMesg.Sender.Address);
                            break;
                        default:
                            retValue.FailedList.Add(cacheMesg.Sender.Address);
                            break;
                  }
                }
            }
        }
        return retValue;
    }
    /// <summary>
    /// Deliver and white-list sender selected messages
    /// </summary>
    /// <param name="aList">Event list</param>
    /// <returns>Number of success deliveried and white-listed messages</returns>
    public ActionResult DeliverandWhiteList( List<object> aList, bool AddSenderEmail, bool AddSenderIP ) {
      // Delivers each item as DeliverMessages does, then, only for a successful delivery,
      // optionally whitelists addresses and the IP. Filter outcomes go to SuccessFilterList or
      // FailedFilterList, kept apart from the delivery outcome in SuccessList and FailedList.
      ActionResult retValue = new ActionResult(Actions.DeliverandWhite);
      foreach(IMonitoringFolderItem mitem in aList) { //check permissions
        cacheFolder = MonitoringFolderList.Get(mitem.MonitoringFolderId, true);
            if (cacheFolder != null)
            {
                if (!cacheFolder.Permissions.Create)
                {
                    SetCulture();
                    ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
                    ErrorMessage = ru.GetString("NoRightDeliver");
                    Response.Redirect("Error.aspx");
                    break;
                }
                //try to get message
                cacheMesg = BaseMonitorFolderItems.GetItem(InstallationId, cacheFolder.Id, mitem.Guid);
                if (cacheMesg != null && cacheMesg.Status != MonitoringFolderStatusEnum.Deleted)
                {
                    MonitoringFolderActionEnum res = MonitoringFolderActionEnum.Unknown;
                    switch (CurrentUserPermissions.Type)
                    {
                        case AdminUserPermissionsTypeEnum.Administrator:
                            if(IsForAdminPage) {
                              res = BaseMonitorFolderItems.Deliver(CurrentUser, ClientIPAddress, cacheMesg, ProcessFollowingRules, false);
                            }
                            else {
                              res = BaseMonitorFolderItems.Deliver(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses, ProcessFollowingRules, false);
                            }
                            break;
                        default:
                            res = BaseMonitorFolderItems.Deliver(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses, ProcessFollowingRules, false);
                            break;
                    }
                    LogUtils.LogToFile("DeliverAndWhitelist result: {0}", res);
                    switch (res)
                    {
                        case MonitoringFolderActionEnum.Success:
                            retValue.SuccessList.Add(cacheMesg.Sender.Address);
                            if (AddSenderEmail)
                            {
                                // A sender found in the whitelist exclusion list is reported as a
                                // filter failure and not added; AddToFilter returning Skipped
                                // counts as success together with Success.
                                if (BaseWebManagerFilter.ExistsInWhitelistExclude(InstallationId, cacheMesg.Sender)) {
                                    retValue.FailedFilterList.Add(cacheMesg.Sender.Address);
                                } else {
                                    switch (BaseWebManagerFilter.AddToFilter(InstallationId, PredefinedFilterTypeEnum.Whitelist, cacheMesg.Sender, CurrentFilterUser)) {
                                        case FilterAddSkippedEnum.Success:
                                        case FilterAddSkippedEnum.Skipped:
                                            retValue.SuccessFilterList.Add(cacheMesg.Sender.Address);
                                            break;
                                        default:
                                            retValue.FailedFilterList.Add(cacheMesg.Sender.Address);
                                            break;
                                    }
                                }
                                // Sender and From are compared by AddressHash; when they differ
                                // the From address goes through the same exclusion check and
                                // whitelisting, so one message can add two entries.
                                if (cacheMesg.Sender.AddressHash != cacheMesg.From.AddressHash) {
                                    if (BaseWebManagerFilter.ExistsInWhitelistExclude(InstallationId, cacheMesg.From)) {
                                        retValue.FailedFilterList.Add(cacheMesg.From.Address);
                                    } else {
                                        switch (BaseWebManagerFilter.AddToFilter(InstallationId, PredefinedFilterTypeEnum.Whitelist, cacheMesg.From, CurrentFilterUser)) {
                                            case FilterAddSkippedEnum.Success:
                                            case FilterAddSkippedEnum.Skipped:
                                                retValue.SuccessFilterList.Add(cacheMesg.From.Address);
                                                break;
                                            default:
                                                retValue.FailedFilterList.Add(cacheMesg.From.Address);
                                                break;
                                        }
                                    }
                                }
                            }
                            // IP whitelisting needs AddSenderIP and a real address, so
                            // IPAddress.None and IPAddress.Any are passed over. An IP already in
                            // the blacklist range is reported as a filter failure.
                            if(AddSenderIP&&!cacheMesg.IpAddress.Equals(IPAddress.None)&&!cacheMesg.IpAddress.Equals(IPAddress.Any)) {
                                //Add IP adress to filter
                                if(BaseWebManagerFilter.ExistsInFilter(InstallationId, IpRangeTypeEnum.Blacklist, cacheMesg.IpAddress)) {                  
                                  retValue.FailedFilterList.Add(cacheMesg.IpAddress.ToString());
                                  // continue moves to the next item; the IP step is the last one
                                  // for this item, so only the whitelist add below is skipped.
                                  continue;
                                }
                                switch(BaseWebManagerFilter.AddToFilter(InstallationId, IpRangeTypeEnum.Whitelist, cacheMesg.IpAddress)) {
                                    case FilterAddSkippedEnum.Success:
                                  case FilterAddSkippedEnum.Skipped:
                                      retValue.SuccessFilterList.Add(cacheMesg.IpAddress.ToString());
                                      break;
                                    default:
                                      retValue.FailedFilterList.Add(cacheMesg.IpAddress.ToString());
                                  break;
                                }                                
                            }
                            break;
                        default:
                            // A failed delivery records the sender in FailedList and adds no
                            // filter entries.
                            retValue.FailedList.Add(cacheMesg.Sender.Address);
                            break;
                    }
                }
            }   
        }
      return retValue;
    }
    /// <summary>
    /// Delete and black-list sender selected messages
    /// </summary>
    /// <param name="aList">Event list</param>
    /// <returns>Number of success deleted and black-listed messages</returns>
    public ActionResult DeleteandBlackList(List<object> aList, bool AddSenderEmail, bool AddSenderIP)
    {
        // Deletes each item with the same permission and status checks as DeleteMessages, then,
        // only on a successful delete, blacklists the sender, the From address when its hash
        // differs, and optionally the IP.
        ActionResult retValue = new ActionResult(Actions.DeleteandBlack);
        foreach (IMonitoringFolderItem mitem in aList)
        { //check permissions
            cacheFolder = MonitoringFolderList.Get(mitem.MonitoringFolderId, true);
            if (cacheFolder != null)
            {
                if (!cacheFolder.Permissions.Delete)
                {
                    SetCulture();
                    ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
                    ErrorMessage = ru.GetString("NoRightDelete");
                    Response.Redirect("Error.aspx");
                    break;
                }
                //try to get message
                cacheMesg = BaseMonitorFolderItems.GetItem(InstallationId, cacheFolder.Id, mitem.Guid);
                if (cacheMesg != null && cacheMesg.Status != MonitoringFolderStatusEnum.Deleted)
                {
                    MonitoringFolderActionEnum res = MonitoringFolderActionEnum.Unknown;
                    switch (CurrentUserPermissions.Type)
                    {
                        case AdminUserPermissionsTypeEnum.Administrator:
                            if (IsForAdminPage)
                            {
                                res = BaseMonitorFolderItems.Delete(CurrentUser, ClientIPAddress, cacheMesg);
                            }
                            else
                            {
                                res = BaseMonitorFolderItems.Delete(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses);
                            }
                            break;
                        default:
                            res = BaseMonitorFolderItems.Delete(CurrentUser, ClientIPAddress, cacheMesg, CurrentUserPermissions.EmailAddresses);
                            break;
                    }
                    LogUtils.LogToFile("DeleteAndBlacklist result: {0}", res);
                    switch (res)
                    {
                        case MonitoringFolderActionEnum.Success:
                            retValue.SuccessList.Add(cacheMesg.Sender.Address);
                            if (AddSenderEmail)
                            {
                                // The guard here is the whitelist of CurrentFilterUser, not an
                                // exclusion list: an address already whitelisted is reported as a
                                // filter failure instead of also being blacklisted.
                                if (BaseWebManagerFilter.ExistsInFilter(InstallationId, PredefinedFilterTypeEnum.Whitelist, cacheMesg.Sender, CurrentFilterUser)) {
                                    retValue.FailedFilterList.Add(cacheMesg.Sender.Address);
                                } else {
                                    switch (BaseWebManagerFilter.AddToFilter(InstallationId, PredefinedFilterTypeEnum.Blacklist, cacheMesg.Sender, CurrentFilterUser)) {
                                        case FilterAddSkippedEnum.Success:
                                        case FilterAddSkippedEnum.Skipped:
                                            retValue.SuccessFilterList.Add(cacheMesg.Sender.Address);
                                            break;
                                        default:
                                            retValue.FailedFilterList.Add(cacheMesg.Sender.Address);
                                            break;
                                    }
                                }
                                if (cacheMesg.Sender.AddressHash != cacheMesg.From.AddressHash) {
                                    if (BaseWebManagerFilter.ExistsInFilter(InstallationId, PredefinedFilterTypeEnum.Whitelist, cacheMesg.From, CurrentFilterUser)) {
                                        retValue.FailedFilterList.Add(cacheMesg.From.Address);
                                    } else {
                                        switch (BaseWebManagerFilter.AddToFilter(InstallationId, PredefinedFilterTypeEnum.Blacklist, cacheMesg.From, CurrentFilterUser)) {
                                            case FilterAddSkippedEnum.Success:
                                            case FilterAddSkippedEnum.Skipped:
                                                retValue.SuccessFilterList.Add(cacheMesg.From.Address);
                                                break;
                                            default:
                                                retValue.FailedFilterList.Add(cacheMesg.From.Address);
                                                break;
                                        }
                                    }
                                }
                            }
                            // Same IP rules as the whitelist path with the lists swapped: an IP
                            // already whitelisted is reported as failed and the loop moves on to
                            // the next item.
                            if(AddSenderIP&&!cacheMesg.IpAddress.Equals(IPAddress.None)&&!cacheMesg.IpAddress.Equals(IPAddress.Any))
                            {
                               //Add IP adress to filter
                              if(BaseWebManagerFilter.ExistsInFilter(InstallationId, IpRangeTypeEnum.Whitelist, cacheMesg.IpAddress)) {                  
                                    retValue.FailedFilterList.Add(cacheMesg.IpAddress.ToString());
                                    continue;
                                }
                                switch(BaseWebManagerFilter.AddToFilter(InstallationId, IpRangeTypeEnum.Blacklist, cacheMesg.IpAddress)) {
                                    case FilterAddSkippedEnum.Success:
                                  case FilterAddSkippedEnum.Skipped:
                                      retValue.SuccessFilterList.Add(cacheMesg.IpAddress.ToString());
                                      break;
                                    default:
                                      retValue.FailedFilterList.Add(cacheMesg.IpAddress.ToString());
                                  break;
                                }                                
                            }
                            break;
                        default:
                            retValue.FailedList.Add(cacheMesg.Sender.Address);
                            break;
                    }
                }
            }
        }
        return retValue;
    }
    /// <summary>
    /// Performe action selected by user
    /// </summary>
    /// <param name="e">Further information for performe</param>
    protected override ActionResult PerformActions(ActionEventArgs e) {
      // The combined actions always pass true for the email step, while the IP step follows the
      // BlacklistIP or WhitelistIP setting. Example: with WhitelistIP set to 1, DeliverandWhite
      // delivers, whitelists Sender and From, and whitelists the IP.
      switch (e.ActionType) {
        case Actions.Delete://deleting messages
          return DeleteMessages(e.ParameterList);
        case Actions.DeleteandBlack://deleting messages and blacklisting sender
          return DeleteandBlackList(e.ParameterList, true, BlacklistIP);
        case Actions.Deliver://deliver from some other filter type
          return DeliverMessages(e.ParameterList);
        case Actions.DeliverandWhite://deliver and add info about sender to whitelist
          return DeliverandWhiteList(e.ParameterList, true, WhitelistIP);
        default:
          // Any other action type goes to PPE_MoreActions.PerformActions.
          return base.PerformActions(e);//Try others
      }
    }
    /// <summary>
    /// Calls confirmation page
    /// </summary>
    /// <param name="e">Event param</param>
    public void ShowConfirmation(ActionEventArgs e) {
      // Both session values are written first because the redirect at the end stops this request,
      // so anything the next page needs must already be in Session.
      SessionActionEventArgs = e;
      SessionConfimationInfo = GetConfirmationInfo(e);
      // The match runs on the lower-cased URL but the cut is taken from the original, so
      // "/App/Blacklist.aspx?a=1" is stored as "/App/Blacklist.aspx". Every other page keeps its
      // full URL, query string included.
      if(Request.RawUrl.ToLower().IndexOf("blacklist.aspx")!=-1||Request.RawUrl.ToLower().IndexOf("whitelist.aspx")!=-1){
        if(Request.RawUrl.ToLower().IndexOf('?')!=-1)
          LastVisitedPage=Request.RawUrl.Substring(0,Request.RawUrl.IndexOf('?'));//remove double call confirmation
        else
          LastVisitedPage = Request.RawUrl;
      }
      else
        LastVisitedPage = Request.RawUrl;
      Response.Redirect("Confirmation.aspx",true);
    }
    /// <summary>
    /// Returns information about future actions
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    private SConfirmationInfo GetConfirmationInfo(ActionEventArgs e) {
      // Any exception inside, including reading index 0 of an empty ParameterList, is logged and
      // sends the user to Error.aspx.
      SConfirmationInfo retValue = new SConfirmationInfo(e.ActionType);
      try {
        retValue.ActionType = e.ActionType;
        retValue.SelectedMessages = e.ParameterList.Count;
        // FolderID comes from the first item only; history messages skip this and keep 0.
        if(!e.IsForHistoryMsg)
          retValue.FolderID = ((IMonitoringFolderItem)e.ParameterList[0]).MonitoringFolderId;//Because all should be from one folder
        if(e.ActionType == Actions.MoveToFolder)
          retValue.MovetToFolderID = e.FolderID;
        if(e.ActionType == Actions.DeliverToOther)
          retValue.DeliverToRecipientName = e.Recipient;
        Rights requredRight;
        // Administrators and actions with nothing to check get HasRightsCount equal to
        // SelectedMessages. Otherwise each item is counted against the needed right, and items
        // whose folder Get returns null count in neither total. Example: three items, two in a
        // folder with Delete and one in folder "Spam" without, give HasRightsCount 2,
        // NoRightsCount 1 and NoRightsFolderList ["Spam"].
        if(IsNeedToCheckRightForAction(e.ActionType, out requredRight)) {//check rights if need ot do so
          foreach(IMonitoringFolderItem mfi in e.ParameterList) {
            ISimpleMonitoringFolder folder = MonitoringFolderList.Get(mfi.MonitoringFolderId, true);
            if(folder != null) {
              bool userHasRights = false;
              // Deliver maps to the folder's Create flag and Move to Edit; each enum value is
              // matched singly.
              switch(requredRight) {
                  case Rights.View:
                    userHasRights = folder.Permissions.View;
                    break;
                  case Rights.Deliver:
                    userHasRights = folder.Permissions.Create;
                    break;
                  case Rights.Move:
                    userHasRights = folder.Permissions.Edit;
                    break;
                  case Rights.Delete:
                    userHasRights = folder.Permissions.Delete;
                    break;
              }
              if(userHasRights)
                retValue.HasRightsCount++;
              else {
                retValue.NoRightsCount++;
                // Each folder name is listed once, however many of its items lack the right.
                if(!retValue.NoRightsFolderList.Contains(folder.Name))
                  retValue.NoRightsFolderList.Add(folder.Name);
              }
            }
          }
        }
        else
          retValue.HasRightsCount = retValue.SelectedMessages;
        // Every address from GetEmailAddressList that UserIsLicensed accepts is added to
        // LicensedUsersList.
        List<string> emailList = GetEmailAddressList( e.ParameterList );
        List<string> ipList = GetIPList( e.ParameterList );
        foreach(string email in emailList)
          if(BaseWebManagerFunctions.UserIsLicensed(InstallationId, new EmailAddress(email)))
            retValue.LicensedUsersList.Add(email);
        #region Check existense in opposite filter lists
        // Whitelist-type actions look each address up in the blacklist and blacklist-type actions
        // in the whitelist; hits go to AlreadyExistsinOppList. The filter user is null on admin
        // pages and otherwise a User built from the same address. IP strings go through
        // IPAddress.Parse, whose FormatException ends in the method's catch. Other action types
        // add nothing here.
        switch (e.ActionType) {
            case Actions.AddEmailToWhite:
            case Actions.AddDomainToWhite:
            case Actions.DeliverandWhite://Check after deliver
            case Actions.AddEmailDomainToWhite:
            foreach (string addr in emailList)
              if (BaseWebManagerFilter.ExistsInFilter(InstallationId, PredefinedFilterTypeEnum.Blacklist, new EmailAddress(addr), IsForAdminPage ? null : new User(addr))) {
                retValue.AlreadyExistsinOppList.Add(addr);
              }
              break;
            case Actions.AddEmailToBlack:
            case Actions.AddDomainToBlack:
            case Actions.DeleteandBlack://Check after delete
            case Actions.AddEmailDomainToBlack:
            foreach (string addr in emailList)
                if (BaseWebManagerFilter.ExistsInFilter(InstallationId, PredefinedFilterTypeEnum.Whitelist, new EmailAddress(addr), IsForAdminPage ? null : new User(addr))) {
                  retValue.AlreadyExistsinOppList.Add(addr);
                }
              break;
            case Actions.AddIPToWhite:
            foreach (string addr in ipList)
                if (BaseWebManagerFilter.ExistsInFilter(InstallationId, IpRangeTypeEnum.Blacklist, IPAddress.Parse(addr)))
                {
                    retValue.AlreadyExistsinOppList.Add(addr);
                }
                break;
            case Actions.AddIPToBlack:
            foreach (string addr in ipList)
                if (BaseWebManagerFilter.ExistsInFilter(InstallationId, IpRangeTypeEnum.Whitelist, IPAddress.Parse(addr)))
                {
                    retValue.AlreadyExistsinOppList.Add(addr);
                }
                break;
        }
        #endregion
      }
      catch (Exception exc) {
        LogUtils.LogToFile(exc.ToString());
        ResourceUtils ru = new ResourceUtils((ResourceManager)Application["RM"]);
        Session["ErrorMessage"] = ru.GetString("NoConnection") + "<br>(" + exc.Message + ")";
        Response.Redirect("Error.aspx", true);
      }
      return retValue;
    }
    /// <summary>
    /// Check is it need to check rights for action
    /// </summary>
    /// <param name="action">controled action</param>
    /// <param name="right">returns neccessary right if needed</param>
    /// <returns>Flag that it need to check rights</returns>
    private bool IsNeedToCheckRightForAction(Actions action, out Rights right) {
      // Administrators need no per-folder check: the method returns false, and GetConfirmationInfo
      // does not read the value assigned to right in that case.
      if(CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) {//super rights
          right = Rights.View | Rights.Delete | Rights.Deliver | Rights.Move;
        return false;
      }
      // Delete and DeleteandBlack need Delete, DeliverToOther, Deliver and DeliverandWhite need
      // Deliver, MoveToFolder needs Move; any other action returns false with View, so no
      // per-folder check is done.
      switch (action) {
        case Actions.Delete:
        case Actions.DeleteandBlack:
          right = Rights.Delete;
          break;
        case Actions.DeliverToOther:
        case Actions.Deliver:
        case Actions.DeliverandWhite:
          right = Rights.Deliver;
          break;
        case Actions.MoveToFolder:
          right = Rights.Move;
          break;
        default:
          right = Rights.View;
          return false;
      }
      return true;
    }
    #endregion
    #endregion
    #region Structures
    /// <summary>
    /// Needed to confirm subtle actions
    /// </summary>
    [Serializable]
    public struct SConfirmationInfo {
      /// <summary>
      /// To save
      /// </summary>
      /// <param name="action"></param>
      public SConfirmationInfo(Actions action ) {
        // Creates all three ArrayLists empty, so only values built here can be added to without a
        // null check. ShowConfirmation stores this struct in Session, which the Serializable
        // attribute permits under serializing session state modes.
        ActionType=action;
        SelectedMessages=0;
        HasRightsCount=0;
        NoRightsCount=0;
        NoRightsFolderList=new ArrayList();
        MovetToFolderID=0;
        FolderID = 0;
        AlreadyExistsinOppList=new ArrayList();//Already is whitelist or black
        LicensedUsersList=new ArrayList();
        DeliverToRecipientName="";
      }
      /// <summary>
      /// Number of selected messages
      /// </summary>
      public int SelectedMessages;
      /// <summary>
      /// Required action
      /// </summary>
      public Actions ActionType;
      /// <summary>
      /// Number of messages with rights to action
      /// </summary>
      public int HasRightsCount;
      /// <summary>
      /// Number of messages without rights to action
      /// </summary>
      public int NoRightsCount;
      /// <summary>
      /// Folder list without rights to action
      /// </summary>
      public ArrayList NoRightsFolderList;
      /// <summary>
      /// Target folder
      /// </summary>
      public int MovetToFolderID;
      /// <summary>
      /// Current folder
      /// </summary>
      public int FolderID;
      /// <summary>
      /// Recipient in case of Deliver-To-Other
      /// </summary>
      public string DeliverToRecipientName;
      /// <summary>
      /// Already exists in white or black list
      /// </summary>
      public ArrayList AlreadyExistsinOppList;
      /// <summary>
      /// Users that licensed and will be charged
      /// </summary>
      public ArrayList LicensedUsersList;
    }
    /// <summary>
    /// Neded for FindMonitoringFolderItem
    /// </summary>
    public class FindMonitoringFolderItem {
      /// <summary>
      /// The item whose Guid FindItemPredicate matches against.
      /// </summary>
      private IMonitoringFolderItem _mfi;
      /// <summary>
      /// Wraps an item so FindItemPredicate can serve as a Predicate&lt;IMonitoringFolderItem&gt;
      /// bound to that item.
      /// </summary>
      public FindMonitoringFolderItem(IMonitoringFolderItem mfi) {
        _mfi=mfi;
      }
      /// <summary>
      /// IMonitoringFolderItem finding predicate
      /// </summary>
      /// <param name="mfi"></param>
      /// <returns></returns>
      public bool FindItemPredicate(IMonitoringFolderItem mfi) {
        // Equality is by Guid only, so two item objects from separate lookups of the same message
        // match.
        return mfi.Guid.Equals(_mfi.Guid);
      }
    }
    #endregion
    #region Enums
    /// <summary>
    /// One required right per action; GetConfirmationInfo maps View, Delete, Deliver and Move to
    /// the folder's View, Delete, Create and Edit permission flags.
    /// </summary>
    private enum Rights {
      View = 1,
      Delete = 2,
      Deliver = 3,
      Move = 4
        }
    #endregion
    #region Multi-Language Support

    /// <summary>
    /// Two-letter code set by SetCulture, or empty when the browser language maps to none of
    /// UiLanguages.
    /// </summary>
    public string CurrentLanguage { get; private set; }
    /// <summary>
    /// Matched against the part after the dash, or the whole tag when there is none: "ja-JP" gives
    /// "jp" and "zh-CN" gives "cn", both listed, while "fr-CA" gives "ca", which is not, so
    /// CurrentLanguage becomes empty.
    /// </summary>
    public static readonly IList<string> UiLanguages
         = new string[] { "en", "fr","it", "ja","jp","cn","hk", "tw"  };
    /// <summary>
    /// Picks the UI culture from the browser's first preferred language, or "en-US" when the
    /// browser sends none. For "zh-tw" the part after the dash, "tw", becomes CurrentLanguage. For
    /// "en" with no dash the whole value is used. Any value not found in UiLanguages leaves
    /// CurrentLanguage empty. A quality suffix such as ";q=0.8" is dropped, and a name the
    /// CultureInfo constructor does not recognise falls back to "en-US".
    /// </summary>
    public void SetCulture() {
      // Only the first UserLanguages entry is used; a browser sending "de-DE,en-US" gets the de-DE
      // UI culture, and CurrentLanguage is empty because "de" is not listed.
      string cultureInfo = "en-US";
      if (Request.UserLanguages != null)
        cultureInfo = Request.UserLanguages[0].ToString().Split(';')[0].Trim();
      CultureInfo ci;
      try {
        ci = new CultureInfo(cultureInfo);
      } catch (ArgumentException) {
        ci = new CultureInfo("en-US");
      }
      // Only CurrentUICulture changes; CurrentCulture, which drives number and date parsing, is
      // left as it was. CurrentDateFormat reads the UI culture set here.
      Thread.CurrentThread.CurrentUICulture = ci;
      // The language code comes from the raw browser value, not from ci, so a tag CultureInfo
      // rejects still decides CurrentLanguage. A value without a dash is compared as sent, with no
      // lower-casing, so "EN" does not match "en".
      string language = cultureInfo;
      if ( cultureInfo.Contains( "-" ) )
        language = cultureInfo.Split( '-' )[ 1 ].ToLowerInvariant();
      CurrentLanguage = UiLanguages.Contains(language) ? language : string.Empty;
    }
    #endregion
    /// <summary>
    /// True when Convert.ToInt32 accepts the value: "42" and 42L give true; "abc" and "4.5" give
    /// false through FormatException; a long beyond Int32 range gives false through
    /// OverflowException; a double 4.5 gives true because Convert rounds it. Null and the empty
    /// string return false before any conversion.
    /// </summary>
    public bool IsInt(object Value) {
      if (Value == null)
        return false;
      if (Value is string && ((Value as string).Length == 0))
        return false;
      try {
        Convert.ToInt32(Value);
        return true;
      } catch { }
      return false;
    }
  }
}
