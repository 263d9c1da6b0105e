/*
 * Collects the SQL scripts embedded as manifest resources in a given assembly, and works out from
 * each script's text what kind of object it creates and its name. LoadSqlResources must run before
 * Get. It walks the resource names, keeps those with a .sql extension, reads each one as text
 * through GetFromResources and appends a SqlResScript to Scripts. ObjectType and ObjectName parse
 * the body with the same regex each time they are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    public class SqlResourceManager
    {
        private Assembly executingAssembly;
        public List<SqlResScript> Scripts = new List<SqlResScript>();

        public SqlResourceManager( Assembly assembly)
        {
            this.executingAssembly = assembly;
        }

        public void LoadSqlResources()
        {
            // Each call appends to Scripts, so loading twice lists every script twice.
            foreach ( string resName in this.executingAssembly.GetManifestResourceNames() )
            {
                // The extension is compared ignoring case, so a resource ending in ".SQL" is also
                // included.
                if ( TmpPath.GetExtension( resName ).Equals(".sql", StringComparison.CurrentCultureIgnoreCase) )
                {
                    SqlResScript script = new SqlResScript( resName );
                    script.ObjectBody = this.GetFromResources( resName );
                    this.Scripts.Add( script );
                }
            }
        }

        public string GetFromResources( string resourceName )
        {
            // An unknown name gives a null stream, so the StreamReader constructor throws, and the
            // catch block rethrows that error with the resource name added.
            using ( Stream resStream = this.executingAssembly.GetManifestResourceStream( resourceName ) )
            {
                try
                {
                    using ( StreamReader sr = new StreamReader( resStream ) )
                    {
                        return sr.ReadToEnd();
                    }
                }
                catch ( Exception ex )
                {
                    // The original exception is kept only as text in the message, not as
                    // InnerException.
                    throw new Exception( "Error retrieving from Resources. Tried '" + resourceName + "'\r\n" + ex.ToString() );
                }
            }
        }

        public SqlResScript Get( string resourceName )
        {
            // A linear, case-insensitive scan that returns the first match, or null when nothing
            // matches or nothing has been loaded.
            foreach ( SqlResScript resource in this.Scripts )
            {
                if ( resource.ResourceName.Equals( resourceName, StringComparison.CurrentCultureIgnoreCase ) )
                {
                    return resource;
                }
            }

            return null;
        }
    }

    public class SqlResScript
    {
        public string ResourceName;
        public string ObjectBody;

        public string ObjectName
        {
            get
            {
                // Searches for object names surrounded with square brackets or backticks.
                // Backticks do not work with "\w" so "." is used, which means anything 
                // before the next backtick or bracket.
                string exp = "CREATE (\\w+)[ ]*?([\\[`].*[`\\]])(\\(.*)?";
                // Group 1 is the word after "CREATE ". Group 2 runs from the first "[" or backtick
                // to the last "]" or backtick on that line, because "." does not cross newlines.
                // For example, "CREATE PROCEDURE [dbo].[GetItems]" gives "[dbo].[GetItems]" with
                // the brackets kept. The first match in the body wins, and a name with no brackets
                // or backticks gives null.
                Match match = Regex.Match( this.ObjectBody, exp, RegexOptions.IgnoreCase );
                if ( match.Success && match.Groups[2] != null )
                {
                    return match.Groups[2].Value;
                }
                return null;
            }
        }

        public string ObjectType
        {
            get
            {
                // Searches for object types following the "CREATE" keyword.
                // Backticks do not work with "\w" so "." is used, which means anything 
                // before the next backtick or bracket.
                string exp = "CREATE (\\w+)[ ]*?([\\[`].*[`\\]])(\\(.*)?";
                // Same pattern as ObjectName, reading group 1 instead: the example above gives
                // "PROCEDURE", in whatever case the script uses.
                Match match = Regex.Match( this.ObjectBody, exp, RegexOptions.IgnoreCase );
                if ( match.Success && match.Groups[1] != null )
                {
                    return match.Groups[1].Value;
                }
                return null;
            }
        }

        public SqlResScript() { }
        /// <summary>
        /// ObjectBody stays null here until LoadSqlResources sets it. Reading ObjectName or
        /// ObjectType while it is null makes Regex.Match throw.
        /// </summary>
        public SqlResScript( string resName ) { this.ResourceName = resName; }
    }
}
