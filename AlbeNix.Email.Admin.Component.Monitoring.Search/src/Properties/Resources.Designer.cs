namespace QuariTo.AlbeNix.Email.Admin.Component.Properties {
    // Strongly-typed resource class, as ResGen generates it from the project's Resources.resx.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("QuariTo.AlbeNix.Email.Admin.Component.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        internal static System.Drawing.Bitmap Data_Green_Filter {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Data Green Filter", resourceCulture))); }
        }
    }
}
