namespace EncodingSetupPlugin.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EncodingSetupPlugin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap Reload_Gelb_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Reload_Gelb_16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Add___Green_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Add___Green_16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Exchange_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Exchange_16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Edit_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Edit_16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Delete_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Delete_16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Clear___New_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Clear___New_16", resourceCulture)));
            }
        }
    }
}
