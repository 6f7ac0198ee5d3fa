namespace EvvaVia.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the report dialog's button images.
    /// </summary>
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("EvvaVia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap print {
            get {
                object objectValue = ResourceManager.GetObject("print", resourceCulture);
                return ((System.Drawing.Bitmap)(objectValue));
            }
        }

        internal static System.Drawing.Bitmap save {
            get {
                object objectValue = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(objectValue));
            }
        }
    }
}
