/*
 * Serves localized strings from an English and a German resource set in the executing assembly,
 * and looks up cultures with an English fallback. Every GetString overload ends in the
 * three-argument one, using the current UI culture when none is given. That method picks the
 * resource set from the first two letters of the culture name, falls back to English on anything
 * else or on error, and turns a missing entry into an empty string. It then replaces placeholders
 * %1 to %8 with the given parameters.
 */
namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
  using System;
  using System.Reflection;
  using System.Globalization;
  using System.Resources;

  using QuariTo.Utils;

  public enum DriverState
  {
    Loaded,
    Unloaded
  }

  public static class ResourceUtils
  {
    /// <summary>
    /// Both managers are created once, when the class is first used, and are shared by all calls.
    /// </summary>
    private static ResourceManager rm_eng = new ResourceManager("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.LanguageEN", Assembly.GetExecutingAssembly());
    private static ResourceManager rm_de  = new ResourceManager("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.LanguageDE", Assembly.GetExecutingAssembly());

    /// <summary>
    /// Any name GetCultureInfo rejects, including null, is swallowed, and the neutral "en" culture
    /// is returned instead.
    /// </summary>
    public static CultureInfo GetCulture(string langugage)
    {
      CultureInfo ret = null;
      try
      {
        try
        {
          ret = CultureInfo.GetCultureInfo(langugage);
        }
        catch
        {
        }
      }
      finally
      {
        if (ret == null)
        {
          ret = CultureInfo.GetCultureInfo("en");
        }
      }
      return ret;
    }


    public static string GetString(string id)
    {
      return GetString(id, new object[] { });
    }


    public static string GetString( string id, object param1)
    {
      return GetString(CultureInfo.CurrentUICulture, id, new object[] { param1 });
    }


    public static string GetString( string id, object[] param)
    {
      return GetString(CultureInfo.CurrentUICulture, id, param);
    }


    public static string GetString(CultureInfo culture, string id)
    {
      return GetString(culture, id, new object[] { });
    }

    public static string GetString(CultureInfo culture, string id, object param1)
    {
      return GetString(culture, id, new object[] { param1 });
    }

    public static string GetString(CultureInfo culture, string id, object[] param)
    {
      string ret = "";
      try
      {
        try
        {
          // Example: "de-AT" gives "de" and the German set, while "fr-FR" falls to the default and
          // uses English. A name shorter than two letters, such as the invariant culture's empty
          // name, makes Substring throw and lands in the catch.
          switch (culture.Name.Substring(0, 2))
          {
            case "en":
              ret = rm_eng.GetString(id);
              break;
            case "de":
              ret = rm_de.GetString(id);
              break;
            default:
              ret = rm_eng.GetString(id);
              break;
          }
        }
        catch
        {
          // An error from the German lookup also lands here, so the English text is used instead.
          ret = rm_eng.GetString(id);
        }
      }
      finally
      {
        // ResourceManager.GetString returns null for an unknown id, so a missing entry becomes an
        // empty string.
        if (ret == null)
        {
          ret = string.Empty;
        }
        ret = ResolveParams(ret, param);
      }
      return ret;
    }

    /// <summary>
    /// Only the first eight parameters are used, and extra ones are ignored. Example: "Copied %1 of
    /// %2" with {3, 10} gives "Copied 3 of 10". If a parameter is null, ToString throws and the
    /// method returns an empty string.
    /// </summary>
    private static string ResolveParams(string str, object[] paramlist)
    {
      try
      {
        string ret = str;
        if (paramlist.Length > 0)
          ret = ret.Replace("%1", paramlist[0].ToString());

        if (paramlist.Length > 1)
          ret = ret.Replace("%2", paramlist[1].ToString());

        if (paramlist.Length > 2)
          ret = ret.Replace("%3", paramlist[2].ToString());

        if (paramlist.Length > 3)
          ret = ret.Replace("%4", paramlist[3].ToString());

        if (paramlist.Length > 4)
          ret = ret.Replace("%5", paramlist[4].ToString());

        if (paramlist.Length > 5)
          ret = ret.Replace("%6", paramlist[5].ToString());

        if (paramlist.Length > 6)
          ret = ret.Replace("%7", paramlist[6].ToString());

        if (paramlist.Length > 7)
          ret = ret.Replace("%8", paramlist[7].ToString());

        return ret;
      }
      catch
      {
      }
      return "";	
    }

  }



}
