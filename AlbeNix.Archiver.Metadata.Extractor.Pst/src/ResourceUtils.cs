/*
 * Looks up localized strings in embedded English and German resource tables and fills in %1 to %8
 * placeholders. Every overload ends in GetString with a culture, which picks the table from the
 * first two letters of the culture name and falls back to English. Errors yield an empty string
 * rather than an exception.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
	public static class ResourceUtils
	{
		private static ResourceManager rm_eng = new ResourceManager( "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.LanguageEN", Assembly.GetExecutingAssembly() );
        private static ResourceManager rm_de = new ResourceManager("QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.LanguageDE", Assembly.GetExecutingAssembly());

		/// <summary>
		/// Invalid or null names throw inside GetCultureInfo; the empty catch swallows that, and
		/// finally substitutes the "en" culture.
		/// </summary>
		public static CultureInfo GetCulture( string langugage )
		{
			CultureInfo cInf = null;
			try
			{
				try
				{
					cInf = CultureInfo.GetCultureInfo( langugage );
				}
				catch
				{
				}
			}
			finally
			{
				if( cInf == null )
				{
					cInf = CultureInfo.GetCultureInfo( "en" );
				}
			}
			return cInf;
		}

		public static string GetString( string id )
		{
			return GetString( id, new object[] { } );
		}
		public static string GetString( string id, object param1 )
		{
			return GetString( CultureInfo.CurrentUICulture, id, new object[] { param1 } );
		}
		public static string GetString( string id, object[] param )
		{
			return GetString( CultureInfo.CurrentUICulture, id, param );
		}
		public static string GetString( CultureInfo culture, string id )
		{
			return GetString( culture, id, new object[] { } );
		}
		public static string GetString( CultureInfo culture, string id, object param1 )
		{
			return GetString( culture, id, new object[] { param1 } );
		}
		public static string GetString( CultureInfo culture, string id, object[] param )
		{
			string retVal = "";
			try
			{
				try
				{
					// Example: "de-AT" selects German and "fr-FR" falls back to English. The
					// invariant culture's empty name makes Substring throw, and the catch also
					// uses English.
					switch( culture.Name.Substring( 0, 2 ) )
					{
						case "en":
							retVal = rm_eng.GetString( id );
							break;
                        case "de":
                            retVal = rm_de.GetString(id);
                            break;
						default:
							retVal = rm_eng.GetString( id );
							break;
					}
				}
				catch
				{
					retVal = rm_eng.GetString( id );
				}
			}
			finally
			{
				// A missing key gives null from ResourceManager, which becomes an empty string
				// before placeholders are filled.
				if( retVal == null )
				{
					retVal = string.Empty;
				}
				retVal = ResolveParams( retVal, param );
			}
			return retVal;
		}

		/// <summary>
		/// Replaces %1 with paramlist[0] and so on up to %8 with paramlist[7]; extra entries are
		/// ignored. Example: "Saving %1" with { "a.pst" } gives "Saving a.pst". Any exception, such
		/// as one from a null entry, makes the whole result empty.
		/// </summary>
		private static string ResolveParams( string str, object[] paramlist )
		{
			try
			{
				string retval = str;
				if( paramlist.Length > 0 )
				{
					retval = retval.Replace( "%1", paramlist[ 0 ].ToString() );
				}
				if( paramlist.Length > 1 )
				{
					retval = retval.Replace( "%2", paramlist[ 1 ].ToString() );
				}
				if( paramlist.Length > 2 )
				{
					retval = retval.Replace( "%3", paramlist[ 2 ].ToString() );
				}
				if( paramlist.Length > 3 )
				{
					retval = retval.Replace( "%4", paramlist[ 3 ].ToString() );
				}
				if( paramlist.Length > 4 )
				{
					retval = retval.Replace( "%5", paramlist[ 4 ].ToString() );
				}
				if( paramlist.Length > 5 )
				{
					retval = retval.Replace( "%6", paramlist[ 5 ].ToString() );
				}
				if( paramlist.Length > 6 )
				{
					retval = retval.Replace( "%7", paramlist[ 6 ].ToString() );
				}
				if( paramlist.Length > 7 )
				{
					retval = retval.Replace( "%8", paramlist[ 7 ].ToString() );
				}
				return retval;
			}
			catch { }
			return "";
		}		
	}
}
