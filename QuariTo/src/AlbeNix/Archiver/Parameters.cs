/*
 * Groups the server, database name, user, password and optional folder parameter objects of a
 * driver connection so they travel as one serializable unit, which ParameterValues reads into a
 * dictionary.
 */
using System;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable()]
    public class Parameters
    {
        /// <summary>
        /// All five stay null until set; the default constructor sets none of them.
        /// </summary>
        private DatabaseNameParameter databaseName;
        private DatabaseServerParameter databaseServer;
        private UsernameParameter username;
        private PasswordParameter password;
        private FolderParameter folder;

        public DatabaseNameParameter DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        public DatabaseServerParameter DatabaseServer
        {
            get { return databaseServer; }
            set { databaseServer = value; }
        }

        public UsernameParameter Username
        {
            get { return username; }
            set { username = value; }
        }

        public PasswordParameter Password
        {
            get { return password; }
            set { password = value; }
        }

        public FolderParameter Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        public Parameters()
        {
        }

        /// <summary>
        /// Sets the four connection parameters through the shorter constructor, then adds the
        /// folder.
        /// </summary>
        public Parameters( DatabaseServerParameter server,
                           DatabaseNameParameter name,
                           UsernameParameter user,
                           PasswordParameter pass,
                           FolderParameter fld )
            :this(server,name,user,pass)
        {
            folder = fld;
        }

        /// <summary>
        /// Leaves the folder null, so ParameterValues adds no folder entry.
        /// </summary>
        public Parameters(DatabaseServerParameter server,
                           DatabaseNameParameter name,
                           UsernameParameter user,
                           PasswordParameter pass)
        {
            databaseServer = server;
            databaseName = name;
            username = user;
            password = pass;
        }


        public bool Validate(string language, out string errorMessage)
        {
            errorMessage = "";
            return true;
        }
    }
}
