using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal class DeviceDataHandlerResource
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal DeviceDataHandlerResource()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager(global::ResourceStrings.Decrypt("", 63010), typeof(DeviceDataHandlerResource).Assembly);
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture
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

	internal static Bitmap ResourceImage01 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 58497), resourceCulture);

	internal static Bitmap ResourceImage02 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 63006), resourceCulture);

	internal static Bitmap ResourceImage03 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61025), resourceCulture);

	internal static Bitmap ResourceImage04 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60813), resourceCulture);

	internal static Bitmap ResourceImage05 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 58472), resourceCulture);

	internal static Bitmap ResourceImage06 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 57355), resourceCulture);

	internal static Bitmap ResourceImage07 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 58323), resourceCulture);

	internal static Bitmap ResourceImage08 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61149), resourceCulture);

	internal static Bitmap ResourceImage09 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60858), resourceCulture);

	internal static Bitmap ResourceImage10 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60689), resourceCulture);

	internal static Bitmap ResourceImage11 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 59698), resourceCulture);

	internal static Bitmap ResourceImage12 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60516), resourceCulture);

	internal static Bitmap ResourceImage13 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 62059), resourceCulture);

	internal static Bitmap ResourceImage14 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60535), resourceCulture);

	internal static Bitmap ResourceImage15 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 62360), resourceCulture);

	internal static Bitmap ResourceImage16 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61727), resourceCulture);

	internal static Bitmap ResourceImage17 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 63544), resourceCulture);

	internal static Bitmap ResourceImage18 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61888), resourceCulture);

	internal static Bitmap ResourceImage19 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61456), resourceCulture);

	internal static Bitmap ResourceImage20 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60824), resourceCulture);

	internal static Bitmap ResourceImage21 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 59685), resourceCulture);

	internal static Bitmap ResourceImage22 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61612), resourceCulture);

	internal static Bitmap ResourceImage23 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 58679), resourceCulture);

	internal static Bitmap ResourceImage24 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61705), resourceCulture);

	internal static Bitmap ResourceImage25 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60519), resourceCulture);

	internal static Bitmap ResourceImage26 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61205), resourceCulture);

	internal static Bitmap ResourceImage27 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61966), resourceCulture);

	internal static Bitmap ResourceImage28 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 60302), resourceCulture);

	internal static Bitmap ResourceImage29 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 59246), resourceCulture);

	internal static Bitmap ResourceImage30 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61654), resourceCulture);

	internal static Bitmap ResourceImage31 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 61773), resourceCulture);

	internal static Bitmap ResourceImage32 => (Bitmap)ResourceManager.GetObject(global::ResourceStrings.Decrypt("", 62510), resourceCulture);
}
