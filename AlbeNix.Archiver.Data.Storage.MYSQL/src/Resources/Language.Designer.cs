namespace QuariTo.AlbeNix.Archiver.Data.Storage.Resources {
    /// <summary>
    ///   Ресурс со строкой, например, локализованной.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DRIVER_DESCRIPTION {
            get {
                return ResourceManager.GetString("DRIVER_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_DATABASE_DESCRIPTION {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_DATABASE_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_DATABASE_NAME {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_DATABASE_NAME", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_DATABASE_NODATABASESPECIFIED {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_DATABASE_NODATABASESPECIFIED", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_DATABASE_SERVER_DESCRIPTION {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_DATABASE_SERVER_NAME {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_NAME", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_DATABASE_SERVER_NOSERVERSPECIFIED {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_NOSERVERSPECIFIED", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_PASSWORD_DESCRIPTION {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_PASSWORD_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_PASSWORD_NAME {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_PASSWORD_NAME", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_PASSWORD_NOPASSWORDSPECIFIED {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_PASSWORD_NOPASSWORDSPECIFIED", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_USER_DESCRIPTION {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_USER_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_USER_NAME {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_USER_NAME", resourceCulture);
            }
        }
        
        internal static string DRIVER_PARAM_USER_NOUSERSPECIFIED {
            get {
                return ResourceManager.GetString("DRIVER_PARAM_USER_NOUSERSPECIFIED", resourceCulture);
            }
        }
    }
}
