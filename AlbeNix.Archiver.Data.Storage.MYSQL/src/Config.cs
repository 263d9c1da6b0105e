/*
 * Fixed settings for a MySQL storage driver: its name, a cap on data chunk size, parameter name
 * prefixes and a connection string template.
 */
using System;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
  internal static class Config
  {
    #region Public Properties

    public static string DriverName
    {
      get
      {
        return "AlbeNix.Archiver.Data.Storage.MYSQL";
      }
    }

    public static int MaxDataChunkSizeBytes
    {
      get
      {
        // The byte count of ten megabytes, narrowed to int for callers that size buffers.
        return (int)new FileSize(10, FileSizeEnum.MegaByte).GetBytes();
      }
    }

    #endregion
    #region Prefix Constants

    public static string PrefixUsedInCode
    {
      get
      {
        return "@";
      }
    }

    public static string VariablePrefix
    {
      get
      {
        return "?l_";
      }
    }

    #endregion
    #region Connection String Patterns

    public static string ConnectionStringPattern
    {
      get
      {
        // Placeholders take server, database, user id and password in that order, as string.Format
        // arguments.
        return @"server={0};database={1};uid={2};password={3};Allow User Variables=True;";
      }
    }

    #endregion
  }
}
