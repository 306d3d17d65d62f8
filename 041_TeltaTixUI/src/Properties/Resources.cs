using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace TeltaTix.UI.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Image1
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image1), resourceCulture); }
        }

        internal static Bitmap Image2
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image2), resourceCulture); }
        }

        internal static Bitmap Image3
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image3), resourceCulture); }
        }

        internal static Bitmap Image4
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image4), resourceCulture); }
        }

        internal static Bitmap Image5
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image5), resourceCulture); }
        }

        internal static Bitmap Image6
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image6), resourceCulture); }
        }

        internal static Bitmap Image7
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image7), resourceCulture); }
        }

        internal static Bitmap Image8
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image8), resourceCulture); }
        }

        internal static Bitmap Image9
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image9), resourceCulture); }
        }

        internal static Bitmap Image10
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image10), resourceCulture); }
        }

        internal static Bitmap Image11
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image11), resourceCulture); }
        }

        internal static Bitmap Image12
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image12), resourceCulture); }
        }

        internal static Bitmap Image13
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image13), resourceCulture); }
        }

        internal static Bitmap Image14
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image14), resourceCulture); }
        }

        internal static Bitmap Image15
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image15), resourceCulture); }
        }

        internal static Bitmap Image16
        {
            get { return (Bitmap)Manager.GetObject(nameof(Image16), resourceCulture); }
        }
    }
}
