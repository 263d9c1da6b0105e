/*
 * Decides whether an email user, an IP address, a block of message text or an attachment matches
 * the elements of a stored filter, reading the Filter, FilterElem, IpRange and IpRangeElem tables
 * through ESENT cursors. Each check opens its own data session, seeks the filter or range row by
 * id, tries a fixed sequence of element lookups and records what it checked and found as
 * attributes on a child item of the supplied process document. Most checks return true on the
 * first hit, while the content check can instead add element scores up to a threshold; the user,
 * IP and content checks also load the generic action named on the filter row and return it through
 * the out parameter. The predefined-type overloads first resolve the installation's filter or
 * range id and then hand off to the id-based checks. Compiled expressions and IP masks are cached
 * in static dictionaries shared by every instance under a lock, and the add and remove methods run
 * the matching check before they write or delete elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using System.Web;
using Microsoft.Isam.Esent.Interop;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
  /// <summary>
  /// Instances hold only the injected log, session manager and installation, so one instance can
  /// serve any number of checks; all cached data is static and shared across instances.
  /// </summary>
  public class Filter : IDisposable
  {
    #region Contructor

    /// <summary>
    /// The dependencies are stored as given, without checks; _installation.Id scopes every
    /// predefined-type lookup, and _dsm supplies a fresh session for each call.
    /// </summary>
    public Filter(Log log, IDataSessionManager dsm, IInstallation installation)
    {
      _log = log;
      _dsm = dsm;
      _installation = installation;
    }

    #endregion

    #region Disposable

    /// <summary>
    /// Nothing to release, because every method opens and disposes its own session and table
    /// handles inside using blocks.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion

    #region Methods

    #region Filter user


    /// <summary>
    /// Convenience overload that runs the full predefined-type check and discards the generic
    /// action it finds.
    /// </summary>
    public bool ExistsInFilter(PredefinedFilterTypeEnum type, IAlbeNixUser user, IUser filterUser, IProcessDocumentItem pdi)
    {
      IGenericAction action;
      return ExistsInFilter(type, user, filterUser, pdi, out action);
    }

    /// <summary>
    /// Resolves this installation's filter of the given predefined type and passes its id to the
    /// id-based user check. A None type throws, a null EmailAddress adds a "message" attribute, a
    /// missing filter row adds an "error" attribute, and a row whose FilterId is null returns false
    /// without recording anything.
    /// </summary>
    public bool ExistsInFilter(PredefinedFilterTypeEnum type, IAlbeNixUser user, IUser filterUser, IProcessDocumentItem pdi, out IGenericAction action)
    {
      action = null;

      // The type is rejected before any database access, so even a user without an address throws
      // here.
      if (type == PredefinedFilterTypeEnum.None) throw new Exception("PredefinedFilterType cannot be None");

      if (user.EmailAddress != null)
      {
        using (IDataSession ds = _dsm.GetSession())
        using (IDataTable dt = ds.GetTable("Filter"))
        {
          // The index is keyed on installation id then type, so the key parts must be made in that
          // order; NewKey on the first part discards any key left over from an earlier seek.
          Api.JetSetCurrentIndex(ds.Id, dt.Id, "INSTALLATION_PREDEFINDEDTYPE");
          Api.MakeKey(ds.Id, dt.Id, _installation.Id, MakeKeyGrbit.NewKey);
          Api.MakeKey(ds.Id, dt.Id, (short)type, MakeKeyGrbit.None);
          Api.MoveBeforeFirst(ds.Id, dt.Id);

          // An equality seek on both key parts lands on the first filter row for this installation
          // and type; only that row's FilterId is used when several rows share the key.
          if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
          {
            ColumnInfo ciFilterId = dt.GetColumnByName("FilterId");

            int? filterId = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciFilterId.Columnid);

            if (filterId.HasValue)
            {
              return ExistsInFilter(filterId.Value, user, filterUser, pdi, out action);
            }
          }
          else
          {
            // The error goes on the caller's item rather than on a FILTER child, because no child
            // has been created at this point.
            pdi.AddAttribute("error", "Filter not found");
          }
        }
      }
      else
      {
        pdi.AddAttribute("message", "Email address is empty");
      }

      return false;
    }

    /// <summary>
    /// Returns true as soon as one user in the list matches, and false for an empty list. Each user
    /// that gets checked adds its own FILTER child, so a list of three where the second matches
    /// leaves two children on pdi; any action found is discarded.
    /// </summary>
    public bool ExistsInFilter(int filterId, IAlbeNixUserList users, IUser filterUser, IProcessDocumentItem pdi)
    {
      foreach (IAlbeNixUser user in users)
      {
        if (ExistsInFilter(filterId, user, filterUser, pdi)) return true;
      }
      return false;
    }


    /// <summary>
    /// Convenience overload of the id-based user check that throws away the generic action.
    /// </summary>
    public bool ExistsInFilter(int filterId, IAlbeNixUser user, IUser filterUser, IProcessDocumentItem pdi)
    {
      IGenericAction action;
      return ExistsInFilter(filterId, user, filterUser, pdi, out action);
    }

    /// <summary>
    /// Tests one user against filter filterId in this order: exact address hash, domain hash, regex
    /// elements, wildcard elements, then directory-group elements, and returns on the first match.
    /// In every step an element counts only when it is public (UserHash null or 0) or private to
    /// filterUser.
    /// </summary>
    public bool ExistsInFilter(int filterId, IAlbeNixUser user, IUser filterUser, IProcessDocumentItem pdi, out IGenericAction action)
    {
      action = null;

      // With no address nothing is checked and no FILTER child is created; the caller only gets a
      // "message" attribute and false.
      if (user.EmailAddress != null)
      {
        // The child item is created before the filter row is found, so a missing filter still
        // leaves an empty FILTER child next to the "error" attribute; the stopwatch is given the
        // child and is disposed on every exit, early returns included.
        IProcessDocumentItem filterPdi = pdi.AddItem("FILTER");

        using (StopWatch sw = new StopWatch(filterPdi))
        {
          using (IDataSession ds = _dsm.GetSession())
          using (IDataTable dtfilter = ds.GetTable("Filter"))
          using (IDataTable dt = ds.GetTable("FilterElem"))
          {
            // Column infos are fetched once and reused for every row read in the seeks below.
            ColumnInfo ciName = dtfilter.GetColumnByName("Name");
            ColumnInfo ciGenericActionId = dtfilter.GetColumnByName("GenericActionId");
            ColumnInfo ciType = dt.GetColumnByName("Type");
            ColumnInfo ciData = dt.GetColumnByName("Data");
            ColumnInfo ciHash = dt.GetColumnByName("Hash");
            ColumnInfo ciUserHash = dt.GetColumnByName("UserHash");

            // The filter row is found by primary key; it supplies the name for diagnostics and the
            // optional action id that each successful step resolves.
            Api.JetSetCurrentIndex(ds.Id, dtfilter.Id, "PK");
            Api.MakeKey(ds.Id, dtfilter.Id, filterId, MakeKeyGrbit.NewKey);
            Api.MoveBeforeFirst(ds.Id, dtfilter.Id);

            if (Api.TrySeek(ds.Id, dtfilter.Id, SeekGrbit.SeekEQ))
            {
              // A null GenericActionId still lets a match return true; action then stays null.
              int? genericActionId = Api.RetrieveColumnAsInt32(ds.Id, dtfilter.Id, ciGenericActionId.Columnid);
              string name = Api.RetrieveColumnAsString(ds.Id, dtfilter.Id, ciName.Columnid, Encoding.Unicode);

              filterPdi.AddAttribute("id", filterId.ToString());
              filterPdi.AddAttribute("name", name);
              filterPdi.AddAttribute("checkAddress", user.EmailAddress.Address);
              if (user.LdapObject != null) filterPdi.AddAttribute("checkAddressPath", user.LdapObject.Path);
              // The literal text "null" is recorded when the check runs without a filter user.
              filterPdi.AddAttribute("filterUser", filterUser != null ? filterUser.Name : "null");

              // Check if filter contains email address (+ filterId + Type)
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_TYPE_HASH");
              // Exact-address elements are found through the stored hash in the key (filterId,
              // Text type, AddressHash) instead of by comparing Data text, so this step finds only
              // elements whose stored hash equals the address's AddressHash.
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, user.EmailAddress.AddressHash, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              // After the seek the same key is made again and set as an inclusive upper limit, so
              // TryMoveNext stops after the last element with this filter, type and hash; several
              // such elements can exist when they belong to different users.
              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, user.EmailAddress.AddressHash, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  // UserHash tells a public element (null or 0) from one private to a filter user.
                  int? hash = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciUserHash.Columnid);

                  // Example with filterUser.Hash 42: elements with UserHash null, 0 or 42 match,
                  // one with 17 is skipped and the scan moves on. With no filterUser only public
                  // elements match.
                  if (hash == null || hash == 0 || (filterUser != null && hash != null && hash == filterUser.Hash))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "email");
                    if (genericActionId != null)
                    {
                      // A short-lived TableGenericAction loads the action and is disposed right
                      // away; every successful branch in this class resolves the action the same
                      // way.
                      using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                      {
                        action = tga.GetGenericActionByID(genericActionId.Value);
                      }
                    }
                    return true;
                  }

                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }

              // Check if filter contains domain (+ filterId + Type)
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              // FILTER_TYPE_HASH is still the current index, so only the key is rebuilt; this step
              // also runs when the address seek found elements that all belonged to other users.
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
              // A Text element holding a domain matches every address whose DomainHash equals its
              // stored hash, so one element can cover a whole domain.
              Api.MakeKey(ds.Id, dt.Id, user.EmailAddress.DomainHash, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, user.EmailAddress.DomainHash, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  int? hash = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciUserHash.Columnid);

                  // The same public-or-own-user rule as the address step decides whether a domain
                  // element counts.
                  if (hash == null || hash == 0 || (filterUser != null && hash != null && hash == filterUser.Hash))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "domain");
                    if (genericActionId != null)
                    {
                      using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                      {
                        action = tga.GetGenericActionByID(genericActionId.Value);
                      }
                    }
                    return true;
                  }
                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }

              // Check for regex filter (filterId + type)
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_TYPE");
              // FILTER_TYPE is keyed only on (filterId, type), so every Regex element of the
              // filter is scanned one by one rather than found by hash.
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Regex, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Regex, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  int? hash = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciUserHash.Columnid);

                  if (hash == null || hash == 0 || (filterUser != null && hash != null && hash == filterUser.Hash))
                  {
                    // The type comes back from the row itself; under this key it is the Regex
                    // type, and a null column would throw on Value.
                    FilterExpressionTypeEnum type = (FilterExpressionTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                    string data = Api.RetrieveColumnAsString(ds.Id, dt.Id, ciData.Columnid, Encoding.Unicode);
                    // Each row builds a new expression rather than using the static cache, always
                    // with false as the third argument, the one the cache passes as caseSens. Each
                    // pattern is tried against the full address, then the domain, then the
                    // directory path, and the first hit decides regexTypeFound.
                    IFilterExpression fe = new FilterExpression(data, type, false);

                    // Check and process matched by type
                    if (fe.Match(user.EmailAddress.Address))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "regex");
                      filterPdi.AddAttribute("regexTypeFound", "email");

                      if (genericActionId != null)
                      {
                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                        {
                          action = tga.GetGenericActionByID(genericActionId.Value);
                        }
                      }
                      return true;
                    }

                    // For a postmaster address the domain try is skipped, so a pattern that fits
                    // only the domain does not match it; the full address or the directory path
                    // still can.
                    if (!user.EmailAddress.IsPostmaster && fe.Match(user.EmailAddress.EmailDomain))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "regex");
                      filterPdi.AddAttribute("regexTypeFound", "domain");

                      if (genericActionId != null)
                      {
                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                        {
                          action = tga.GetGenericActionByID(genericActionId.Value);
                        }
                      }
                      return true;
                    }

                    // Only users with a directory object can match on their path.
                    if (user.LdapObject != null && fe.Match(user.LdapObject.Path))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "regex");
                      filterPdi.AddAttribute("regexTypeFound", "path");

                      if (genericActionId != null)
                      {
                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                        {
                          action = tga.GetGenericActionByID(genericActionId.Value);
                        }
                      }
                      return true;
                    }
                  }
                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }

              // Check for wildcard filter (filterId + type)
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              // The FILTER_TYPE index set for the regex scan is still current, so only the key
              // changes to the Wildcard type.
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Wildcard, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Wildcard, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  int? hash = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciUserHash.Columnid);

                  if (hash == null || hash == 0 || (filterUser != null && hash != null && hash == filterUser.Hash))
                  {
                    // The element type is read from the row and passed to the expression, which
                    // then matches in wildcard fashion as that type requires.
                    FilterExpressionTypeEnum type = (FilterExpressionTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                    string data = Api.RetrieveColumnAsString(ds.Id, dt.Id, ciData.Columnid, Encoding.Unicode);
                    // Same three tries as the regex scan, against address, domain (not for
                    // postmaster addresses) and directory path, recorded under wildcardTypeFound.
                    IFilterExpression fe = new FilterExpression(data, type, false);

                    // Check and process matched by type
                    if (fe.Match(user.EmailAddress.Address))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "wildcard");
                      filterPdi.AddAttribute("wildcardTypeFound", "email");

                      if (genericActionId != null)
                      {
                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                        {
                          action = tga.GetGenericActionByID(genericActionId.Value);
                        }
                      }
                      return true;
                    }

                    if (!user.EmailAddress.IsPostmaster && fe.Match(user.EmailAddress.EmailDomain))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "wildcard");
                      filterPdi.AddAttribute("wildcardTypeFound", "domain");

                      if (genericActionId != null)
                      {
                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                        {
                          action = tga.GetGenericActionByID(genericActionId.Value);
                        }
                      }
                      return true;
                    }

                    if (user.LdapObject != null && fe.Match(user.LdapObject.Path))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "wildcard");
                      filterPdi.AddAttribute("wildcardTypeFound", "path");

                      if (genericActionId != null)
                      {
                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                        {
                          action = tga.GetGenericActionByID(genericActionId.Value);
                        }
                      }
                      return true;
                    }
                  }
                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }

              // Check for LDAP filter (filterId + type)
              if (user.LdapObject != null)
              {
                // Group elements are only tried for users with a directory object, because
                // membership is tested against that object; FILTER_TYPE is still the current
                // index.
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Active_Directory_Group, MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                  Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Active_Directory_Group, MakeKeyGrbit.None);
                  Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                  do
                  {
                    int? hash = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciUserHash.Columnid);

                    if (hash == null || hash == 0 || (filterUser != null && hash != null && hash == filterUser.Hash))
                    {
                      // Data holds the group reference; empty values are skipped without ending
                      // the scan.
                      string s = Api.RetrieveColumnAsString(ds.Id, dt.Id, ciData.Columnid, Encoding.Unicode);

                      if (!string.IsNullOrEmpty(s))
                      {
                        ILdapObject lo = s.ToUpper().StartsWith("LDAP://") ? new LdapObject(s, null) : new LdapObject(user.LdapObject, s);

                        // The refresh interval is read as minutes with a default of 15, giving new
                        // TimeSpan(0, 15, 0) = 00:15:00, and is passed to the directory cache
                        // along with the group and the user's object.
                        if (ADCache.ExistsInGroup(lo, user.LdapObject, new TimeSpan(0, SystemParameters.GetSystemParameter(_dsm, _installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0)))
                        {
                          filterPdi.AddAttribute("result", true);
                          filterPdi.AddAttribute("typeFound", "ldapGroup");

                          if (genericActionId != null)
                          {
                            using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                            {
                              action = tga.GetGenericActionByID(genericActionId.Value);
                            }
                          }
                          return true;
                        }
                      }
                    }
                  } while (Api.TryMoveNext(ds.Id, dt.Id));
                }
              }
            }
            else
            {
              // Unknown filter id: the error goes on pdi, and the empty FILTER child created above
              // is left in place.
              pdi.AddAttribute("error", "Filter not found");
            }
          }
        }
      }
      else
      {
        pdi.AddAttribute("message", "Email address is empty");
      }

      return false;
    }
    #endregion
    #region Filter ip

    /// <summary>
    /// Convenience overload of the IP range check that throws away the generic action.
    /// </summary>
    public bool ExistsInFilter(IpRangeTypeEnum type, IPAddress ipAddress, IProcessDocumentItem pdi)
    {
      IGenericAction action;
      return ExistsInFilter(type, ipAddress, pdi, out action);
    }

    /// <summary>
    /// Resolves the installation's IP range of the given type and runs the range check. Standard
    /// throws, a missing or "none" address adds a "message" attribute, and a missing range adds an
    /// "error" attribute.
    /// </summary>
    public bool ExistsInFilter(IpRangeTypeEnum type, IPAddress ipAddress, IProcessDocumentItem pdi, out IGenericAction action)
    {
      action = null;

      if (type == IpRangeTypeEnum.Standard) throw new Exception("IpRangeTypeEnum cannot be Standard");
      
      if (ipAddress != null && !ipAddress.Equals(IPAddress.None))
      {
        int? ipRangeId = GetFilterId(type);
        
        if (ipRangeId != null)
        {
          return ExistsInFilter(ipRangeId.Value, ipAddress, pdi, out action);
        }
        pdi.AddAttribute("error", "IP range not found");
      }
      else
      {
        pdi.AddAttribute("message", "IP address is none");
      }
      
      return false;
    }

    /// <summary>
    /// Looks up the IpRange row for this installation and type on the INSTALLATION_TYPE index and
    /// returns its IpRangeId, or null when no row exists or the column is null; only the first
    /// matching row counts.
    /// </summary>
    public int? GetFilterId(IpRangeTypeEnum type)
    {
      using (IDataSession ds = _dsm.GetSession())
      using (IDataTable dt = ds.GetTable("IpRange"))
      {
        Api.JetSetCurrentIndex(ds.Id, dt.Id, "INSTALLATION_TYPE");
        Api.MakeKey(ds.Id, dt.Id, _installation.Id, MakeKeyGrbit.NewKey);
        Api.MakeKey(ds.Id, dt.Id, (short)type, MakeKeyGrbit.None);
        Api.MoveBeforeFirst(ds.Id, dt.Id);

        if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
        {
          ColumnInfo ciFilterId = dt.GetColumnByName("IpRangeId");

          return Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciFilterId.Columnid);

        }
      }

      return null;
    }
    /// <summary>
    /// Same lookup as at the start of the predefined-type user and content checks, but it returns
    /// the FilterId without writing any diagnostics.
    /// </summary>
    public int? GetFilterId(PredefinedFilterTypeEnum type)
    {
      using (IDataSession ds = _dsm.GetSession())
      using (IDataTable dt = ds.GetTable("Filter"))
      {
        Api.JetSetCurrentIndex(ds.Id, dt.Id, "INSTALLATION_PREDEFINDEDTYPE");
        Api.MakeKey(ds.Id, dt.Id, _installation.Id, MakeKeyGrbit.NewKey);
        Api.MakeKey(ds.Id, dt.Id, (short)type, MakeKeyGrbit.None);
        Api.MoveBeforeFirst(ds.Id, dt.Id);

        if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
        {
          ColumnInfo ciFilterId = dt.GetColumnByName("FilterId");

          return Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciFilterId.Columnid);

        }
      }

      return null;
    }

    /// <summary>
    /// Convenience overload of the id-based IP check that throws away the generic action.
    /// </summary>
    public bool ExistsInFilter(int ipRangeId, IPAddress ipAddress, IProcessDocumentItem pdi)
    {
      IGenericAction action;
      return ExistsInFilter(ipRangeId, ipAddress, pdi, out action);
    }

    /// <summary>
    /// Tests an address against range ipRangeId in three steps: an exact Standard element, then
    /// each Predefined element as a mask, then each Regex-typed element, and returns on the first
    /// hit.
    /// </summary>
    public bool ExistsInFilter(int ipRangeId, IPAddress ipAddress, IProcessDocumentItem pdi, out IGenericAction action)
    {
      action = null;

      if (ipAddress != null && !ipAddress.Equals(IPAddress.None))
      {
        // The IP_RANGE child is created before the range row is found, so an unknown id leaves an
        // empty child next to the "error" attribute.
        IProcessDocumentItem filterPdi = pdi.AddItem("IP_RANGE");

        using (StopWatch sw = new StopWatch(filterPdi))
        {
          using (IDataSession ds = _dsm.GetSession())
          using (IDataTable dtfilter = ds.GetTable("IpRange"))
          using (IDataTable dt = ds.GetTable("IpRangeElem"))
          {
            ColumnInfo ciName = dtfilter.GetColumnByName("Name");
            ColumnInfo ciGenericActionId = dtfilter.GetColumnByName("GenericActionId");
            ColumnInfo ciType = dt.GetColumnByName("Type");
            ColumnInfo ciIp = dt.GetColumnByName("Ip");
            ColumnInfo ciMask = dt.GetColumnByName("Mask");

            Api.JetSetCurrentIndex(ds.Id, dtfilter.Id, "PK");
            Api.MakeKey(ds.Id, dtfilter.Id, ipRangeId, MakeKeyGrbit.NewKey);
            Api.MoveBeforeFirst(ds.Id, dtfilter.Id);

            if (Api.TrySeek(ds.Id, dtfilter.Id, SeekGrbit.SeekEQ))
            {
              int? genericActionId = Api.RetrieveColumnAsInt32(ds.Id, dtfilter.Id, ciGenericActionId.Columnid);
              string name = Api.RetrieveColumnAsString(ds.Id, dtfilter.Id, ciName.Columnid, Encoding.Unicode);

              filterPdi.AddAttribute("id", ipRangeId.ToString());
              filterPdi.AddAttribute("name", name);
              filterPdi.AddAttribute("checkAddress", ipAddress.ToString());
              
              #region Check standard match (IP in range from-to)

              Api.JetSetCurrentIndex(ds.Id, dt.Id, "IPRANGE_TYPE_IP");
              Api.MakeKey(ds.Id, dt.Id, ipRangeId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, (short)IpRangeTypeEnum.Standard, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, ipAddress.ToString(), System.Text.Encoding.ASCII, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                IpAddressMaskTypeEnum type = (IpAddressMaskTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                // IPAddress.Parse throws FormatException when the stored text is not a valid
                // address, and the exception leaves the method.
                IPAddress ip = IPAddress.Parse(Api.RetrieveColumnAsString(ds.Id, dt.Id, ciIp.Columnid, System.Text.Encoding.ASCII));

                filterPdi.AddAttribute("result", true);
                filterPdi.AddAttribute("foundType", type.ToString());
                filterPdi.AddAttribute("foundStart", ip.ToString());
                // An exact hit has no end address, so foundEnd is recorded as null.
                filterPdi.AddAttribute("foundEnd", null);
                
                if (genericActionId != null)
                {
                  using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                  {
                    action = tga.GetGenericActionByID(genericActionId.Value);
                  }
                }

                return true;
              }

              // Predefined elements are scanned through the two-column FILTER_TYPE-style key
              // (ipRangeId, type), bounded by an inclusive upper limit like the filter scans.
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "IPRANGE_TYPE");
              Api.MakeKey(ds.Id, dt.Id, ipRangeId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, (short)IpRangeTypeEnum.Predefined, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, ipRangeId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (short)IpRangeTypeEnum.Predefined, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  IpAddressMaskTypeEnum type = (IpAddressMaskTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                  IPAddress ip1 = IPAddress.Parse(Api.RetrieveColumnAsString(ds.Id, dt.Id, ciIp.Columnid, System.Text.Encoding.ASCII));
                  // Addr elements are single addresses, so their Mask column is not read and ip2
                  // stays null; every other mask type needs a parseable Mask value.
                  IPAddress ip2 = type == IpAddressMaskTypeEnum.Addr ? null : IPAddress.Parse(Api.RetrieveColumnAsString(ds.Id, dt.Id, ciMask.Columnid, System.Text.Encoding.ASCII));
                  // Masks come from the static cache, so the same type, start and end share one
                  // mask object across all checks.
                  IIpAddressMask mask = GetIpAddressMask(type, ip1, ip2);

                  if (mask.IsInRange(ipAddress))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("foundType", type.ToString());
                    filterPdi.AddAttribute("foundStart", ip1.ToString());
                    filterPdi.AddAttribute("foundEnd", ip2 != null ? ip2.ToString() : null);

                    if (genericActionId != null)
                    {
                      using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                      {
                        action = tga.GetGenericActionByID(genericActionId.Value);
                      }
                    }
                    return true;
                  }
                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }

              #endregion
              #region Check regex match (IP matching regex)

              // Elements stored under the Regex range type are evaluated the same way as
              // predefined ones: a mask is built from Ip and Mask and the address is tested with
              // IsInRange.
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "IPRANGE_TYPE");
              Api.MakeKey(ds.Id, dt.Id, ipRangeId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, (short)IpRangeTypeEnum.Regex, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, ipRangeId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (short)IpRangeTypeEnum.Regex, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  IpAddressMaskTypeEnum type = (IpAddressMaskTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                  IPAddress ip1 = IPAddress.Parse(Api.RetrieveColumnAsString(ds.Id, dt.Id, ciIp.Columnid, System.Text.Encoding.ASCII));
                  IPAddress ip2 = type == IpAddressMaskTypeEnum.Addr ? null : IPAddress.Parse(Api.RetrieveColumnAsString(ds.Id, dt.Id, ciMask.Columnid, System.Text.Encoding.ASCII));
                  IIpAddressMask mask = GetIpAddressMask(type, ip1, ip2);

                  if (mask.IsInRange(ipAddress))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("foundType", type.ToString());
                    filterPdi.AddAttribute("foundStart", ip1.ToString());
                    filterPdi.AddAttribute("foundEnd", ip2 != null ? ip2.ToString() : null);

                    if (genericActionId != null)
                    {
                      using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                      {
                        action = tga.GetGenericActionByID(genericActionId.Value);
                      }
                    }

                    return true;
                  }
                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }

              #endregion
            }
            else
            {
              // Unknown range id: the error goes on the caller's item.
              pdi.AddAttribute("error", "IP range not found");
            }
          }
        }
      }
      else
      {
        pdi.AddAttribute("message", "IP addres is none");
      }
      return false;
    }
    #endregion
    #region Filter content

    /// <summary>
    /// Convenience overload of the predefined-type content check that throws away the generic
    /// action.
    /// </summary>
    public bool ExistsInFilter(PredefinedFilterTypeEnum type, string content, IProcessDocumentItem pdi)
    {
      IGenericAction action;
      return ExistsInFilter(type, content, pdi, out action);
    }
    /// <summary>
    /// Resolves the installation's filter of the given predefined type and runs the content check,
    /// with the same None, missing-row and null-FilterId outcomes as the predefined-type user
    /// check; null or empty content only adds a "message" attribute.
    /// </summary>
    public bool ExistsInFilter(PredefinedFilterTypeEnum type, string content, IProcessDocumentItem pdi, out IGenericAction action)
    {
      action = null;
      
      if (type == PredefinedFilterTypeEnum.None) throw new Exception("PredefinedFilterType cannot be None");

      if (!string.IsNullOrEmpty(content))
      {
        using (IDataSession ds = _dsm.GetSession())
        using (IDataTable dt = ds.GetTable("Filter"))
        {
          Api.JetSetCurrentIndex(ds.Id, dt.Id, "INSTALLATION_PREDEFINDEDTYPE");
          Api.MakeKey(ds.Id, dt.Id, _installation.Id, MakeKeyGrbit.NewKey);
          Api.MakeKey(ds.Id, dt.Id, (short)type, MakeKeyGrbit.None);
          Api.MoveBeforeFirst(ds.Id, dt.Id);

          if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
          {
            ColumnInfo ciFilterId = dt.GetColumnByName("FilterId");

            int? filterId = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciFilterId.Columnid);

            if (filterId.HasValue)
            {
              return ExistsInFilter(filterId.Value, content, pdi, out action);
            }
          }
          else
          {
            pdi.AddAttribute("error", "Filter not found");
          }
        }
      }
      else
      {
        pdi.AddAttribute("message", "Content is empty");
      }

      return false;
    }

    /// <summary>
    /// Convenience overload of the id-based content check that throws away the generic action.
    /// </summary>
    public bool ExistsInFilter(int filterId, string content, IProcessDocumentItem pdi)
    {
      IGenericAction action;
      return ExistsInFilter(filterId, content, pdi, out action);
    }

    /// <summary>
    /// Searches content for every public element of filter filterId. Without scoring, or with a
    /// threshold of 0, the first element found ends the check; with scoring each hit adds wordScore
    /// times its count and the filter triggers once the total reaches the threshold.
    /// </summary>
    public bool ExistsInFilter(int filterId, string content, IProcessDocumentItem pdi, out IGenericAction action)
    {
      action = null;
      // Read before the empty-content check, so the system parameter lookup runs on every call;
      // when it is true the whole content and every searched element are written to the debug log.
      bool debugContentText = SystemParameters.GetSystemParameter(_dsm, _installation, "DEBUG_SHOW_CONTENTCHECK_TEXT", false);

      if (!string.IsNullOrEmpty(content))
      {
        IProcessDocumentItem filterPdi = pdi.AddItem("FILTER");

        using (StopWatch sw = new StopWatch(filterPdi))
        {
          using (IDataSession ds = _dsm.GetSession())
          using (IDataTable dtfilter = ds.GetTable("Filter"))
          using (IDataTable dt = ds.GetTable("FilterElem"))
          {
            ColumnInfo ciName = dtfilter.GetColumnByName("Name");
            ColumnInfo ciGenericActionId = dtfilter.GetColumnByName("GenericActionId");
            ColumnInfo ciUseScore = dtfilter.GetColumnByName("UseScore");
            ColumnInfo ciUseWholeWordMatch = dtfilter.GetColumnByName("UseWholeWordMatch");
            ColumnInfo ciScoreThreshold = dtfilter.GetColumnByName("ScoreThreshold");
            ColumnInfo ciType = dt.GetColumnByName("Type");
            ColumnInfo ciData = dt.GetColumnByName("Data");
            ColumnInfo ciWordCaseSensitive = dt.GetColumnByName("CaseSensitive");
            ColumnInfo ciWordCountMultiple = dt.GetColumnByName("CountMultiple");
            ColumnInfo ciWordScore = dt.GetColumnByName("Score");

            Api.JetSetCurrentIndex(ds.Id, dtfilter.Id, "PK");
            Api.MakeKey(ds.Id, dtfilter.Id, filterId, MakeKeyGrbit.NewKey);
            Api.MoveBeforeFirst(ds.Id, dtfilter.Id);

            if (Api.TrySeek(ds.Id, dtfilter.Id, SeekGrbit.SeekEQ))
            {
              int? genericActionId = Api.RetrieveColumnAsInt32(ds.Id, dtfilter.Id, ciGenericActionId.Columnid);
              string name = Api.RetrieveColumnAsString(ds.Id, dtfilter.Id, ciName.Columnid, Encoding.Unicode);
              // UseScore, UseWholeWordMatch and ScoreThreshold must be set on the filter row; a
              // null value throws InvalidOperationException through Value.
              bool useScore = Api.RetrieveColumnAsBoolean(ds.Id, dtfilter.Id, ciUseScore.Columnid).Value;
              bool wholeWordMatch = Api.RetrieveColumnAsBoolean(ds.Id, dtfilter.Id, ciUseWholeWordMatch.Columnid).Value;
              int scoreThreshold = Api.RetrieveColumnAsInt32(ds.Id, dtfilter.Id, ciScoreThreshold.Columnid).Value;
              // Kept outside the try so the finally block can report the total on every exit path.
              int score = 0;

              filterPdi.AddAttribute("id", filterId.ToString());
              filterPdi.AddAttribute("name", name);
              filterPdi.AddAttribute("checkContentLength", content.Length);
              filterPdi.AddAttribute("useScore", useScore);
              filterPdi.AddAttribute("wholeWordMatch", wholeWordMatch);
              filterPdi.AddAttribute("scoreThreshold", scoreThreshold);
              // The timeout is only recorded when one is configured, meaning any value other than
              // TimeSpan.MaxValue.
              if (Settings.Default.WordPhraseSearchTimeout != TimeSpan.MaxValue)
                filterPdi.AddAttribute("wordSearchTimeout", Settings.Default.WordPhraseSearchTimeout.ToString());
              if (debugContentText) _log.DebugFormat("Filter '{0}': Content checking:{1}", name, content);

              // Check every word
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER");
              // Under FILTER_USER the second key part is the user hash, and 0 selects public
              // elements only, so private elements never take part in content checks.
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);
              // The finally block records totalScore on every exit: after an early return, after
              // the full scan, and when an exception leaves the loop.
              try
              {
                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  // The searcher is built once from the content and the separator set, and only
                  // when the filter has at least one public element; every element search reuses
                  // it.
                  TextSearcher ts = new TextSearcher(content, constWhitespaces);
                  Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                  Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                  Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                  do
                  {
                    FilterExpressionTypeEnum type = (FilterExpressionTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                    // CaseSensitive, CountMultiple and Score must be set on every element row;
                    // null values throw through Value.
                    bool caseSens = Api.RetrieveColumnAsBoolean(ds.Id, dt.Id, ciWordCaseSensitive.Columnid).Value;
                    bool allowMultiple = Api.RetrieveColumnAsBoolean(ds.Id, dt.Id, ciWordCountMultiple.Columnid).Value;
                    int wordScore = Api.RetrieveColumnAsInt32(ds.Id, dt.Id, ciWordScore.Columnid).Value;
                    string data = Api.RetrieveColumnAsString(ds.Id, dt.Id, ciData.Columnid, Encoding.Unicode);
                    // Expressions come from the static cache keyed by data, type and case flag, so
                    // a pattern is compiled only once per process.
                    IFilterExpression fe = GetFilterCacheEntry(data, type, caseSens);
                    int found = 0;
                    string wordFound = "";

                    if (debugContentText)
                    {
                      _log.DebugFormat("Searching for :{0}", data);
                    }
                    bool ret = false;
                    try
                    {
                      // Only Regex elements containing ".*" or ".+" count as phrases and get the
                      // configured timeout; for example "free.*offer" is timed, while "offer",
                      // Text elements and Wildcard elements search with TimeSpan.MaxValue.
                      bool phrase = (type == FilterExpressionTypeEnum.Regex && (data.Contains(".*") || data.Contains(".+"))); // Check for phrase we need timeout but regex
                      if (debugContentText)
                      {
                        if (phrase)
                        {
                          _log.DebugFormat("Using timeout ({0})", data);
                        }
                      }
                      // Search reports through its return value whether the element was found, and
                      // through found and wordFound how often and which text.
                      ret = fe.Search(ts, wholeWordMatch, allowMultiple, phrase ? Settings.Default.WordPhraseSearchTimeout : TimeSpan.MaxValue, out found, out wordFound);
                    }
                    catch (TimeoutException tex)
                    {
                      // A timeout is logged as a warning and recorded as a TIMEOUT child naming
                      // the element; ret stays false, so the element adds nothing and the scan
                      // goes on.
                      _log.Warn("Timeout occured while searching content", tex);
                      IProcessDocumentItem item = filterPdi.AddItem("TIMEOUT");
                      item.AddAttribute("word", data);
                    }
                    catch (Exception ex)
                    {
                      // Any other failure of a single element is handled the same way, with the
                      // exception message added to an ERROR child.
                      _log.Warn("Error occured while searching content", ex);
                      IProcessDocumentItem item = filterPdi.AddItem("ERROR");
                      item.AddAttribute("word", data);
                      item.AddAttribute("message", ex.Message);
                    }

                    if (ret)
                    {
                      if (debugContentText)
                      {
                        _log.DebugFormat("Found:{0}", data);
                      }
                      // Each element that is found gets its own WORD child, so a scored filter can
                      // leave several of them.
                      IProcessDocumentItem item = filterPdi.AddItem("WORD");

                      item.AddAttribute("result", true);
                      item.AddAttribute("type", type.ToString());
                      item.AddAttribute("foundCount", found);
                      item.AddAttribute("wordFound", wordFound);
                      // For non-Text elements the pattern itself is recorded, because wordFound
                      // holds the matched text rather than the expression.
                      if (type != FilterExpressionTypeEnum.Text) item.AddAttribute("regexFound", data);
                      item.AddAttribute("wordScore", wordScore);
                      item.AddAttribute("caseSens", caseSens);
                      item.AddAttribute("countMultiple", allowMultiple);

                      // This condition is the same as !useScore || scoreThreshold == 0: in either
                      // case the first element found triggers the filter and later elements are
                      // not searched.
                      if (!useScore || (useScore && scoreThreshold == 0))
                      {
                        if (genericActionId != null)
                        {
                          using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                          {
                            action = tga.GetGenericActionByID(genericActionId.Value);
                          }
                        }
                        return true;
                      }

                      // Example: with a threshold of 10, an element scoring 3 found twice adds 6
                      // and one scoring 5 found once adds 5, giving 11.
                      score += wordScore * found;
                    }
                  } while (Api.TryMoveNext(ds.Id, dt.Id));

                  // The total is compared only after every element has been searched, so 11
                  // against a threshold of 10 triggers here. With scoring on and a negative
                  // threshold neither this test nor the one above fires, so such a filter returns
                  // false.
                  if (useScore && scoreThreshold > 0 && score >= scoreThreshold)
                  {
                    if (debugContentText) _log.DebugFormat("Filter '{0}' triggered", name);
                    if (genericActionId != null)
                    {
                      using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                      {
                        action = tga.GetGenericActionByID(genericActionId.Value);
                      }
                    }
                    return true;
                  }
                }
              }
              finally
              {
                // For an unscored filter, or one that triggered on its first hit, the reported
                // total is the score gathered so far, often 0.
                filterPdi.AddAttribute("totalScore", score);
              }
            }
            else
            {
              // Unknown filter id: the error goes on the caller's item.
              pdi.AddAttribute("error", "Filter not found");
            }
          }
        }
      }
      else
      {
        pdi.AddAttribute("message", "Content is empty");
      }
      return false;
    }


    /// <summary>
    /// Returns the shared compiled expression for a data, type and case combination, creating and
    /// storing it on first use.
    /// </summary>
    private IFilterExpression GetFilterCacheEntry(string data, FilterExpressionTypeEnum type, bool caseSens)
    {
      IFilterExpression ret = null;

      // The key is the 32-bit hash of the formatted text, for example data "offer", type Text and
      // false give the string "offer_Text_False"; entries are looked up by that hash alone.
      int hash = string.Format("{0}_{1}_{2}", data, type, caseSens).GetHashCode();

      // The dictionary is static and used by every instance, so lookup and insert happen under one
      // lock to keep concurrent checks from adding the same key twice.
      lock (_filterExpressions)
      {
        if (_filterExpressions.ContainsKey(hash))
        {
          ret = _filterExpressions[hash];
        }
        else
        {
          ret = new FilterExpression(data, type, caseSens);
          _filterExpressions.Add(hash, ret);
        }
      }

      return ret;
    }
    /// <summary>
    /// Returns the shared mask for a type, start and end address, creating and storing it on first
    /// use.
    /// </summary>
    private IIpAddressMask GetIpAddressMask(IpAddressMaskTypeEnum type, IPAddress ip1, IPAddress ip2)
    {
      IIpAddressMask ret = null;

      int hash = string.Format("{0}_{1}_{2}", type, ip1, ip2).GetHashCode();

      lock (_ipAddressMasks)
      {
        if (_ipAddressMasks.ContainsKey(hash))
        {
          ret = _ipAddressMasks[hash];
        }
        else
        {
          ret = new IpAddressMask(type, ip1, ip2);
          _ipAddressMasks.Add(hash, ret);
        }
      }

      return ret;
    }

    /// <summary>
    /// Returns the extension of the name, or an empty string when the name is empty or not a valid path.
    /// </summary>
    private static string GetExtensionOrEmpty(string fileName)
    {
      if (string.IsNullOrEmpty(fileName)) return "";
      try
      {
        // Path.GetExtension throws ArgumentException for names with invalid path characters on the
        // .NET Framework; the attachment checks call this helper as a guard before they call
        // Path.GetExtension directly.
        return Path.GetExtension(fileName) ?? "";
      }
      catch (ArgumentException)
      {
        return "";
      }
    }

    #endregion
    #region Filter attachment

    /// <summary>
    /// Matches when any single attachment matches.
    /// </summary>
    public bool ExistsInFilter(int filterId, List<IEmailAttachment> attachments, IProcessDocumentItem pdi)
    {
      return ExistsInFilter(filterId, attachments, pdi, false);
    }
    /// <summary>
    /// With allMustExist false the first matching attachment returns true; with it true every
    /// attachment must match and the first miss ends the loop. An empty list returns true when
    /// allMustExist is set and false otherwise, because everyExist starts out true.
    /// </summary>
    public bool ExistsInFilter(int filterId, List<IEmailAttachment> attachments, IProcessDocumentItem pdi, bool allMustExist)
    {
      bool everyExist = true;

      foreach (IEmailAttachment ea in attachments)
      {
        if (ExistsInFilter(filterId, ea, pdi))
        {
          // In all-must-match mode a hit only moves on to the next attachment.
          if (allMustExist) continue;
          else return true;
        }
        else
        {
          if (allMustExist)
          {
            everyExist = false;
            // One miss decides the all-must-match case, so the remaining attachments are not
            // checked.
            break;
          }
        }
      }

      if (allMustExist)
      {
        if (everyExist) return true;
      }
      return false;
    }
    /// <summary>
    /// Tests one attachment against the public elements of filter filterId: exact name, display
    /// name, message type, extension and content type by hash, then regex and wildcard elements
    /// against the same values. This check resolves no generic action.
    /// </summary>
    public bool ExistsInFilter(int filterId, IEmailAttachment attachment, IProcessDocumentItem pdi)
    {
      // A null attachment adds only a "message" attribute; no FILTER child is created.
      if (attachment != null)
      {
        IProcessDocumentItem filterPdi = pdi.AddItem("FILTER");

        using (StopWatch sw = new StopWatch(filterPdi))
        {
          using (IDataSession ds = _dsm.GetSession())
          using (IDataTable dtfilter = ds.GetTable("Filter"))
          using (IDataTable dt = ds.GetTable("FilterElem"))
          {
            Api.JetSetCurrentIndex(ds.Id, dtfilter.Id, "PK");
            Api.MakeKey(ds.Id, dtfilter.Id, filterId, MakeKeyGrbit.NewKey);
            Api.MoveBeforeFirst(ds.Id, dtfilter.Id);

            if (Api.TrySeek(ds.Id, dtfilter.Id, SeekGrbit.SeekEQ))
            {
              ColumnInfo ciName = dtfilter.GetColumnByName("Name");
              string name = Api.RetrieveColumnAsString(ds.Id, dtfilter.Id, ciName.Columnid, Encoding.Unicode);

              filterPdi.AddAttribute("id", filterId.ToString());
              filterPdi.AddAttribute("name", name);
              filterPdi.AddAttribute("checkingName", attachment.ShortName);
              filterPdi.AddAttribute("checkingDisplayName", attachment.DisplayName);
              // The extension is logged without its dot, for example "Report.PDF" gives "PDF";
              // names with no extension or invalid characters give an empty string.
              filterPdi.AddAttribute("checkingExtension", GetExtensionOrEmpty(attachment.DisplayName).TrimStart('.'));
              filterPdi.AddAttribute("checkContentType", attachment.ContentType);

              ColumnInfo ciType = dt.GetColumnByName("Type");
              ColumnInfo ciData = dt.GetColumnByName("Data");

              // Check name with exact string
              if (!string.IsNullOrEmpty(attachment.ShortName))
              {
                // The index key is (filterId, user hash, type, value hash), and 0 as user hash
                // limits every attachment lookup to public elements.
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE_HASH");
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                // The name is lowercased before hashing, so "Invoice.PDF" is looked up as the hash
                // of "invoice.pdf"; only elements whose stored hash was computed from the same
                // lowercased text are found.
                Api.MakeKey(ds.Id, dt.Id, StringUtils.GetHashCode32(attachment.ShortName.ToLower()), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  filterPdi.AddAttribute("result", true);
                  filterPdi.AddAttribute("typeFound", "name");

                  return true;
                }
              }

              // Check displayname with exact string
              if (!string.IsNullOrEmpty(attachment.DisplayName))
              {
                // The index is set again because the name block above only runs for a non-empty
                // ShortName.
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE_HASH");
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, StringUtils.GetHashCode32(attachment.DisplayName.ToLower()), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  filterPdi.AddAttribute("result", true);
                  filterPdi.AddAttribute("typeFound", "displayName");

                  return true;
                }
              }

              // Check content type msg
              if (attachment.IsEmailMessage)
              {
                // First check if we have explicit defined that the message type .msg is part of the filter
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE_HASH");
                // Any attachment flagged as an email message matches a filter that lists ".msg" or
                // ".eml" as text, whatever its actual name is; ".msg" is tried first.
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, StringUtils.GetHashCode32(".msg".ToLower()), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  filterPdi.AddAttribute("result", true);
                  filterPdi.AddAttribute("typeFound", "embeddedMessageMsg");

                  return true;
                }

                // then see if we have explicit eml included
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                // FILTER_USER_TYPE_HASH is still current from the ".msg" lookup, so only the key
                // changes.
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, StringUtils.GetHashCode32(".eml".ToLower()), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  filterPdi.AddAttribute("result", true);
                  filterPdi.AddAttribute("typeFound", "embeddedMessageEml");
                  return true;
                }
              }

              // Check filename extension with exact string)
              if (!string.IsNullOrEmpty(GetExtensionOrEmpty(attachment.DisplayName).TrimStart('.')))
              {
                // The guard above has already shown that Path.GetExtension works on this name and
                // returns a non-empty extension, so the direct calls below cannot throw. For
                // "Report.PDF" the hash of ".pdf" is tried first and then that of "pdf", so an
                // element written either way matches.
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE_HASH");
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, StringUtils.GetHashCode32(Path.GetExtension(attachment.DisplayName).ToLower()), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  filterPdi.AddAttribute("result", true);
                  filterPdi.AddAttribute("typeFound", "extension");
                  return true;
                }

                // Now check the extension without the leading dot
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                // Both spellings record the same typeFound value.
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, StringUtils.GetHashCode32(Path.GetExtension(attachment.DisplayName).TrimStart('.').ToLower()), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  filterPdi.AddAttribute("result", true);
                  filterPdi.AddAttribute("typeFound", "extension");
                  return true;
                }
              }

              // Check content type with exact string
              if (!string.IsNullOrEmpty(attachment.ContentType))
              {
                // Content types are lowercased too, so "Application/PDF" is looked up as
                // "application/pdf".
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE_HASH");
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, StringUtils.GetHashCode32(attachment.ContentType.ToLower()), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                  filterPdi.AddAttribute("result", true);
                  filterPdi.AddAttribute("typeFound", "contentType");
                  return true;
                }
              }

              // Check attachment with regex expressions
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE");
              // Regex elements are scanned with FILTER_USER_TYPE, keyed (filterId, 0, type), so
              // again only public elements are tried, each built fresh with false as the third
              // argument.
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Regex, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Regex, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  FilterExpressionTypeEnum type = (FilterExpressionTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                  string data = Api.RetrieveColumnAsString(ds.Id, dt.Id, ciData.Columnid, Encoding.Unicode);
                  IFilterExpression filterExpression = new FilterExpression(data, type, false);

                  // Each pattern is tried in turn against the short name, display name, extension
                  // with dot, extension without dot and content type; the values are passed as
                  // they are, not lowercased.
                  if (!string.IsNullOrEmpty(attachment.ShortName) && filterExpression.Match(attachment.ShortName))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "regex");
                    filterPdi.AddAttribute("regexTypeFound", "name");
                    return true;
                  }

                  if (!string.IsNullOrEmpty(attachment.DisplayName) && filterExpression.Match(attachment.DisplayName))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "regex");
                    filterPdi.AddAttribute("regexTypeFound", "displayName");
                    return true;
                  }

                  // The helper guards the direct Path.GetExtension call, so a display name with
                  // invalid path characters just skips the extension tries.
                  if (!string.IsNullOrEmpty(GetExtensionOrEmpty(attachment.DisplayName)) && filterExpression.Match(Path.GetExtension(attachment.DisplayName)))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "regex");
                    filterPdi.AddAttribute("regexTypeFound", "extension");
                    return true;
                  }

                  // Tried separately so a pattern written without the dot, such as one for "pdf",
                  // can match too.
                  if (!string.IsNullOrEmpty(GetExtensionOrEmpty(attachment.DisplayName).TrimStart('.')))
                  {
                    if (filterExpression.Match(Path.GetExtension(attachment.DisplayName).TrimStart('.')))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "regex");
                      filterPdi.AddAttribute("regexTypeFound", "extension");
                      return true;
                    }
                  }

                  if (!string.IsNullOrEmpty(attachment.ContentType) && filterExpression.Match(attachment.ContentType))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "regex");
                    filterPdi.AddAttribute("regexTypeFound", "contentType");
                    return true;
                  }
                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }

              // Check attachment with wildcard expressions
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE");
              // Wildcard elements are scanned with the same public-only key and tried against the
              // same values in the same order.
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Wildcard, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, 0, MakeKeyGrbit.None);
                Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Wildcard, MakeKeyGrbit.None);
                Api.JetSetIndexRange(ds.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                do
                {
                  FilterExpressionTypeEnum type = (FilterExpressionTypeEnum)Api.RetrieveColumnAsInt16(ds.Id, dt.Id, ciType.Columnid).Value;
                  string data = Api.RetrieveColumnAsString(ds.Id, dt.Id, ciData.Columnid, Encoding.Unicode);
                  IFilterExpression filterExpression = new FilterExpression(data, type, false);

                  if (!string.IsNullOrEmpty(attachment.ShortName) && filterExpression.Match(attachment.ShortName))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "wildcard");
                    filterPdi.AddAttribute("wildcardTypeFound", "name");
                    return true;
                  }

                  if (!string.IsNullOrEmpty(attachment.DisplayName) && filterExpression.Match(attachment.DisplayName))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "wildcard");
                    filterPdi.AddAttribute("wildcardTypeFound", "displayName");
                    return true;
                  }

                  if (!string.IsNullOrEmpty(GetExtensionOrEmpty(attachment.DisplayName)) && filterExpression.Match(Path.GetExtension(attachment.DisplayName)))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "wildcard");
                    filterPdi.AddAttribute("wildcardTypeFound", "extension");
                    return true;
                  }

                  if (!string.IsNullOrEmpty(GetExtensionOrEmpty(attachment.DisplayName).TrimStart('.')))
                  {
                    if (filterExpression.Match(Path.GetExtension(attachment.DisplayName).TrimStart('.')))
                    {
                      filterPdi.AddAttribute("result", true);
                      filterPdi.AddAttribute("typeFound", "wildcard");
                      filterPdi.AddAttribute("wildcardTypeFound", "extension");
                      return true;
                    }
                  }

                  if (!string.IsNullOrEmpty(attachment.ContentType) && filterExpression.Match(attachment.ContentType))
                  {
                    filterPdi.AddAttribute("result", true);
                    filterPdi.AddAttribute("typeFound", "wildcard");
                    filterPdi.AddAttribute("wildcardTypeFound", "contentType");
                    return true;
                  }
                } while (Api.TryMoveNext(ds.Id, dt.Id));
              }
            }
            else
            {
              // Unknown filter id: the error goes on the caller's item.
              pdi.AddAttribute("error", "Filter not found");
            }
          }
        }
      }
      else
      {
        // Reached only for a null attachment.
        pdi.AddAttribute("message", "Attachment is null");
      }
      return false;
    }
    #endregion

    #endregion

    #region Static

    // Caching functions
    private static Dictionary<int, IFilterExpression> _filterExpressions = new Dictionary<int, IFilterExpression>();
    /// <summary>
    /// Both caches are static and shared by every Filter instance; entries are only ever added
    /// here, so a compiled expression or mask is reused by every later check in the process.
    /// </summary>
    private static Dictionary<int, IIpAddressMask> _ipAddressMasks = new Dictionary<int, IIpAddressMask>();
    #endregion

    #region Fields

    /// <summary>
    /// Separator characters for the text searcher: space, common punctuation, brackets, quote
    /// marks, currency and other symbols, backslash, tab, carriage return and line feed.
    /// </summary>
    private const string constWhitespaces = " .,:;*'`=@\"<>()[]{}?!~#£$€%^&/\\\t\r\n";

    /// <summary>
    /// Used only for the content check's warnings and debug output.
    /// </summary>
    private Log _log;
    private IDataSessionManager _dsm;
    private IInstallation _installation;

    #endregion

    /// <summary>
    /// Adds a single address to the installation's range of the given type. Returns Internal for
    /// internal addresses, Exists when the address already matches, None after adding, and Failed
    /// when the range cannot be resolved.
    /// </summary>
    public FilterAddSkippedEnum AddToFilter(IpRangeTypeEnum type, IPAddress ipAddress, IProcessDocumentItem pdi)
    {
      // Internal addresses are rejected before any database access or diagnostics.
      if (IpUtils.IsInternal(ipAddress))
      {
        return FilterAddSkippedEnum.Internal;
      }

      // The existence check throws for the Standard type, records its own diagnostics on pdi and
      // counts every kind of range element, so an address already covered by a mask is reported as
      // Exists.
      if (ExistsInFilter(type, ipAddress, pdi))
      {
        return FilterAddSkippedEnum.Exists;
      }

      // The range id is looked up again, because the existence check above does not hand it back.
      int? filterId = GetFilterId(type);

      if (filterId != null)
      {
        using (TableIpRange tipr = new TableIpRange(_installation, _dsm))
        {
          IIpRange iprange = tipr.GetIpRangeByID(filterId.Value);

          if (iprange != null)
          {
            using (TableIPRangeElem tip = new TableIPRangeElem(tipr))
            {
              // The address is stored as an Addr element with no mask end, attributed to a User
              // named "AlbeNix".
              tip.AddIpRangeElem(new User("AlbeNix"), iprange, IpAddressMaskTypeEnum.Addr, ipAddress, null);
            }
            return FilterAddSkippedEnum.None;
          }
        }
      }

      // Reached when the range id or its row cannot be found.
      return FilterAddSkippedEnum.Failed;
    }
    /// <summary>
    /// Adds a user's address to the installation's filter of the given predefined type, unless the
    /// existence check already matches it.
    /// </summary>
    public FilterAddSkippedEnum AddToFilter(PredefinedFilterTypeEnum type, IAlbeNixUser user, IUser filterUser, IProcessDocumentItem pdi)
    {
      // The check counts public elements as well as those private to filterUser and also covers
      // domain, pattern and group matches, so an address already covered by any of these is
      // reported as Exists and not added again.
      if (ExistsInFilter(type, user, filterUser, pdi))
      {
        return FilterAddSkippedEnum.Exists;
      }

      int? filterId = GetFilterId(type);

      if (filterId != null)
      {
        using (TableFilter tf = new TableFilter(_installation, _dsm))
        {
          IFilter f = tf.GetFilterByID(filterId.Value);

          if (f != null)
          {
            using (TableFilterElem tf2 = new TableFilterElem(tf))
            {
              // The full address is stored as a Text element, private to filterUser when one is
              // given and public otherwise. user.EmailAddress must be set, because the existence
              // check returns false for a null address and this line reads its Address.
              tf2.AddFilterElem(new User("AlbeNix"), f, filterUser != null ? FilterElemScopeEnum.Private : FilterElemScopeEnum.Public, new FilterExpression(user.EmailAddress.Address, FilterExpressionTypeEnum.Text, false), false, 0, filterUser, Guid.NewGuid());
              return FilterAddSkippedEnum.None;
            }
          }
        }
      }

      return FilterAddSkippedEnum.Failed;
    }
    /// <summary>
    /// Same as the predefined-type overload, but with a known filter id, so no id lookup is needed.
    /// </summary>
    public FilterAddSkippedEnum AddToFilter(int filterId, IAlbeNixUser user, IUser filterUser, IProcessDocumentItem pdi)
    {
      if (ExistsInFilter(filterId, user, filterUser, pdi))
      {
        return FilterAddSkippedEnum.Exists;
      }

      using (TableFilter tf = new TableFilter(_installation, _dsm))
      {
        IFilter f = tf.GetFilterByID(filterId);

        if (f != null)
        {
          using (TableFilterElem tf2 = new TableFilterElem(tf))
          {
            // Same element as in the predefined-type overload: the full address as Text, private
            // to filterUser or public.
            tf2.AddFilterElem(new User("AlbeNix"), f, filterUser != null ? FilterElemScopeEnum.Private : FilterElemScopeEnum.Public, new FilterExpression(user.EmailAddress.Address, FilterExpressionTypeEnum.Text, false), false, 0, filterUser, Guid.NewGuid());
            return FilterAddSkippedEnum.None;
          }
        }
      }
      return FilterAddSkippedEnum.Failed;
    }
    /// <summary>
    /// Deletes the user's exact-address and domain Text elements in the caller's scope, but only
    /// after the full existence check has matched. Returns true whenever that check matched and the
    /// filter row exists, even if nothing was deleted.
    /// </summary>
    public bool RemoveFromFilter(int filterId, IAlbeNixUser user, IUser filterUser, IProcessDocumentItem pdi)
    {
      if (ExistsInFilter(filterId, user, filterUser, pdi))
      {
        using (TableFilter tf = new TableFilter(_installation, _dsm))
        {
          IFilter f = tf.GetFilterByID(filterId);

          if (f != null)
          {
            // This FILTER child comes in addition to the one the existence check already added to
            // pdi.
            IProcessDocumentItem filterPdi = pdi.AddItem("FILTER");

            filterPdi.AddAttribute("id", filterId.ToString());
            filterPdi.AddAttribute("name", f.Name);
            filterPdi.AddAttribute("checkAddress", user.EmailAddress.Address);

            using (IDataSession ds = _dsm.GetSession())
            using (IDataTable dt = ds.GetTable("FilterElem"))
            {
              ColumnInfo ciType = dt.GetColumnByName("Type");
              ColumnInfo ciData = dt.GetColumnByName("Data");

              // Check if filter contains email address (+ filterId + Type)
              Api.JetSetCurrentIndex(ds.Id, dt.Id, "FILTER_USER_TYPE_HASH");
              // The user hash in the key is filterUser.Hash, or 0 when there is none, so only
              // elements in the caller's own scope are deleted; a private removal never touches a
              // public element.
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              Api.MakeKey(ds.Id, dt.Id, filterUser != null ? filterUser.Hash : 0, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, user.EmailAddress.AddressHash, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                filterPdi.AddAttribute("result", true);
                filterPdi.AddAttribute("typeRemoved", "email");
                // JetDelete removes only the row under the cursor, so at most one address element
                // is deleted per call.
                Api.JetDelete(ds.Id, dt.Id);
              }

              // Check if filter contains domain (+ filterId + Type)
              Api.MakeKey(ds.Id, dt.Id, filterId, MakeKeyGrbit.NewKey);
              // The domain element in the same scope is deleted too, which affects every other
              // address in that domain for this scope.
              Api.MakeKey(ds.Id, dt.Id, filterUser != null ? filterUser.Hash : 0, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, (short)FilterExpressionTypeEnum.Text, MakeKeyGrbit.None);
              Api.MakeKey(ds.Id, dt.Id, user.EmailAddress.DomainHash, MakeKeyGrbit.None);
              Api.MoveBeforeFirst(ds.Id, dt.Id);

              if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
              {
                filterPdi.AddAttribute("result", true);
                filterPdi.AddAttribute("typeRemoved", "domain");
                Api.JetDelete(ds.Id, dt.Id);
              }
              
            }
            // Returned even when both seeks missed, for example when the existence check matched
            // through a regex, wildcard or group element or through a public element while
            // filterUser was given.
            return true;
          }
        }
      }
      // Reached when the existence check found no match or the filter row is gone; nothing is
      // deleted.
      return false;
    }
  }
}
