namespace SLauncher.Properties {
    using System;
    
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SLauncher.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowD1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ArrowD1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowD2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ArrowD2", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowD3 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ArrowD3", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowD4 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ArrowD4", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Up {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Up", resourceCulture)));
            }
        }
    }
}
