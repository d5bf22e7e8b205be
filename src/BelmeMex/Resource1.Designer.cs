namespace BelmeMex {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource1() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BelmeMex.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up the ribbon's CommandUIExtension XML with the DocuSign buttons.
        /// </summary>
        internal static string RibbonBar {
            get {
                return ResourceManager.GetString("RibbonBar", resourceCulture);
            }
        }
    }
}
