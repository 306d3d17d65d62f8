namespace IxdeLin.UI.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxdeLin.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon01
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(12618), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon02
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(12635), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon03
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16044), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon04
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16052), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon05
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16061), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon06
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16058), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon07
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16002), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon08
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16020), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon09
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16024), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon10
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16097), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon11
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16105), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon12
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16118), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ChartIcon13
        {
            get
            {
                object obj = Manager.GetObject(global::ResourceText.GetString(16126), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
