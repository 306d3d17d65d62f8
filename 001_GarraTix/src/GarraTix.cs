/*
 * Holds shared support types: address and object result records, toolbar item models, tree-view
 * option flags, and extension helpers for image sizing, print export and file writing. The toolbar
 * items only store their state. Delegates assigned from outside (SetCaption, SetChecked, _AddItems
 * and the others) push each change into a real UI, and the On… methods raise events that carry the
 * item's ShellProvider and Module. GFSCViewOptions and DSCViewOptions expose bits of one shared
 * flags field as separate properties for a property grid. StageDataArrays gathers status arrays
 * from a DataArrays and a StageArrays, choosing the "on" statuses by the kind of parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BINParser;
using DevExpress.Data.Filtering;
using DevExpress.XtraPrinting;

namespace GarraTix
{
	public sealed class ObjectInfo
	{
		public int ID;
		public string Name;
	}

	public sealed class AddressBaseInfo
	{
		public int CountryCount { get; set; }
		public int CityCount { get; set; }
		public int StreetCount { get; set; }
		public int HouseCount { get; set; }
		public int ObjectCount { get; set; }
		public Dictionary<string, int> Countries { get; set; }
		public AddressBaseCityInfo[] Cities { get; set; }
	}

	public sealed class AddressTextResult : AddressResultBase
	{
		public AddressMatchObject MatchObject { get; set; }
		public int ChildCount { get; set; }
	}


	public sealed class AddressObjectResult : AddressResultBase
	{
		public double Distance { get; set; }
		public string Address { get; set; }

		/// <summary>
		/// Address is built once, here, from City, Street and House, so later changes to those
		/// properties do not update it. House is appended only when it is non-empty: city "A",
		/// street "B", house "5" gives "A, B, 5", and an empty house gives "A, B".
		/// </summary>
		public AddressObjectResult(double Lat, double Lng, string CCountry, string CCity, string CStreet, string CHouse)
		{
			this.Lat = Lat;
			this.Lng = Lng;
			Country = CCountry;
			City = CCity;
			Street = CStreet;
			House = CHouse;
			Address = City + ", " + Street + (String.IsNullOrEmpty(House) ? "" : ", " + House);
		}
	}

	/// <summary>
	/// Gives event handlers the shell and module context of the item that raised the event, so one
	/// handler can serve items from different modules.
	/// </summary>
	public class AGBarEventArgs : EventArgs
	{ 
		public IZennoDor ShellProvider { get; private set; }
		public IAutoGRAPHModule Module { get; private set; }

		public AGBarEventArgs(IZennoDor ShellProvider, IAutoGRAPHModule Module)
		{
			this.ShellProvider = ShellProvider;
			this.Module = Module;
		}
	}

	/// <summary>
	/// Every state property caches its value and then forwards it to the matching Set delegate if
	/// one is attached. When the constructor runs, none are attached yet, so it only records the
	/// initial values; the UI binding must read them after it assigns the delegates.
	/// </summary>
	public abstract class AGBarItem
	{
		public bool BeginGroup;
		public object Tag;
		public IZennoDor ShellProvider;
		public IAutoGRAPHModule Module;

		// Устанавливается извне
		public Action<AGBarItem, string> SetCaption;
		public Action<AGBarItem, Image> SetGlyph;
		public Action<AGBarItem, bool> SetVisible;
		public Action<AGBarItem, bool> SetEnabled;
		
		private string caption;
		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value;
				if (SetCaption != null) SetCaption(this, caption);
			}
		}

		private Image glyph;
		public Image Glyph
		{
			get { return glyph; }
			set
			{
				glyph = value;
				if (SetGlyph != null) SetGlyph(this, glyph);
			}
		}

		private bool visible;
		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (SetVisible != null) SetVisible(this, visible);
			}
		}

		private bool enabled;
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (SetEnabled != null) SetEnabled(this, enabled);
			}
		}

		protected AGBarItem(string Caption, Image Glyph = null, bool Visible = true, bool Enabled = true, bool BeginGroup = false)
		{
			this.Caption = Caption;
			this.Glyph = Glyph;
			this.Visible = Visible;
			this.Enabled = Enabled;
			this.BeginGroup = BeginGroup;
		}
	}

	public class AGBarButton : AGBarItem
	{
		public event AGBarEventHandler ItemClick;
		
		/// <summary>
		/// Does nothing when there are no subscribers. The event args take ShellProvider and Module
		/// as they are at the moment of the click.
		/// </summary>
		public void OnItemClick()
		{
			if (ItemClick != null) ItemClick(this, new AGBarEventArgs(ShellProvider, Module));
		}

		public AGBarButton(string Caption, Image Glyph = null, bool Visible = true, bool Enabled = true, bool BeginGroup = false)
			: base(Caption, Glyph, Visible, Enabled, BeginGroup)
		{
		}

		/// <summary>The size the glyph is shown at (the toolbar's large or small images).</summary>
		public Size GlyphSize { get; set; }

		/// <summary>
		/// Items built with the shorter constructor keep GlyphSize at its default empty Size.
		/// </summary>
		public AGBarButton(string Caption, Image Glyph, Size GlyphSize, bool Visible = true, bool Enabled = true, bool BeginGroup = false)
			: this(Caption, Glyph, Visible, Enabled, BeginGroup)
		{
			this.GlyphSize = GlyphSize;
		}
	}

	/// <summary>
	/// GroupIndex is stored for the UI binding to use; this class itself does no grouping.
	/// </summary>
	public sealed class AGBarCheck : AGBarButton
	{
		public int GroupIndex;

		private bool check;
		public bool Checked
		{
			// When GetChecked is attached, the getter asks the UI for the current state and
			// overwrites the cached value, so the UI is the source of truth. Without it, the last
			// value assigned is returned.
			get
			{
				if (GetChecked != null) check = GetChecked(this);
				return check;
			}
			set
			{
				check = value;
				if (SetChecked != null) SetChecked(this, check);
			}
		}
		// Устанавливается извне
		public Func<AGBarCheck, bool> GetChecked;
		public Action<AGBarCheck, bool> SetChecked;

		public event AGBarEventHandler CheckedChanged;

		public void OnCheckedChanged()
		{
			if (CheckedChanged != null) CheckedChanged(this, new AGBarEventArgs(ShellProvider, Module));
		}

		public AGBarCheck(string Caption, Image Glyph = null, bool Checked = false, int GroupIndex = 0, bool Visible = true, bool Enabled = true, bool BeginGroup = false)
			: base(Caption, Glyph, Visible, Enabled, BeginGroup)
		{
			this.Checked = Checked;
			this.GroupIndex = GroupIndex;
		}

		/// <summary>A check whose glyph is shown at the size given (019's map check, 037's trip checks).</summary>
		public AGBarCheck(string Caption, Image Glyph, Size GlyphSize, bool Checked, int GroupIndex, bool Visible, bool Enabled, bool BeginGroup)
			: this(Caption, Glyph, Checked, GroupIndex, Visible, Enabled, BeginGroup)
		{
			this.GlyphSize = GlyphSize;
		}
	}

	public sealed class AGBarMenu : AGBarButton
	{
		/// <summary>
		/// Items holds only the list passed to the constructor; AddItems and ClearItems forward to
		/// the UI delegates and leave this array unchanged.
		/// </summary>
		public AGBarItem[] Items;

		// Устанавливается извне
		public Action<AGBarMenu, AGBarItem[]> _AddItems;
		public Action<AGBarMenu> _ClearItems;

		public event AGBarEventHandler Popup;

		public void OnPopup()
		{
			if (Popup != null) Popup(this, new AGBarEventArgs(ShellProvider, Module));
		}

		/// <summary>
		/// Has no effect until the UI binding assigns _AddItems. The same holds for ClearItems and
		/// _ClearItems.
		/// </summary>
		public void AddItems(AGBarItem[] items)
		{
			if (_AddItems != null) _AddItems(this, items);
		}

		public void ClearItems()
		{
			if (_ClearItems != null) _ClearItems(this);
		}

		public AGBarMenu(string Caption, Image Glyph = null, AGBarItem[] Items = null, bool Visible = true, bool Enabled = true, bool BeginGroup = false)
			: base(Caption, Glyph, Visible, Enabled, BeginGroup)
		{
			this.Items = Items;
		}

		/// <summary>A menu whose glyph is shown at the given size (as AGBarButton's).</summary>
		public AGBarMenu(string Caption, Image Glyph, Size GlyphSize, AGBarItem[] Items = null, bool Visible = true, bool Enabled = true, bool BeginGroup = false)
			: this(Caption, Glyph, Items, Visible, Enabled, BeginGroup)
		{
			this.GlyphSize = GlyphSize;
		}
	} 
	
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public partial class GFSCViewOptions
	{
		[System.ComponentModel.Description("Показывать корневой узел")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool Root
		{
			// Each property maps to one bit of flags: the setter ORs the bit in or masks it out,
			// and the getter tests it. Root and CheckBoxes start set to match their
			// DefaultValue(true) attributes.
			get { return flags.HasFlag(SCViewOptionsFlags.Root); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.Root;
				else flags &= ~SCViewOptionsFlags.Root;
			}
		}
		[System.ComponentModel.Description("Показывать чек боксы")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool CheckBoxes
		{
			get { return flags.HasFlag(SCViewOptionsFlags.CheckBoxes); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.CheckBoxes;
				else flags &= ~SCViewOptionsFlags.CheckBoxes;
			}
		}
		[System.ComponentModel.Description("Показывать столбец номера")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool Number
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Number); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.Number;
				else flags &= ~SCViewOptionsFlags.Number;
			}
		}
		[System.ComponentModel.Description("Показывать столбец идентификатора")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool Identifier
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Identifier); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.Identifier;
				else flags &= ~SCViewOptionsFlags.Identifier;
			}
		}
		[System.ComponentModel.Description("Показывать столбец площадь")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool Square
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Square); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.Square;
				else flags &= ~SCViewOptionsFlags.Square;
			}
		}
		[System.ComponentModel.Description("Показывать столбец периметр")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool Perimeter
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Perimeter); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.Perimeter;
				else flags &= ~SCViewOptionsFlags.Perimeter;
			}
		}

		public override string ToString()
		{
			return flags.ToString();
		}

		/// <summary>
		/// Protected so that DSCViewOptions keeps its extra column switches in the same field, and
		/// ToString in either class prints the combined set.
		/// </summary>
		protected SCViewOptionsFlags flags =
			SCViewOptionsFlags.Root |
			SCViewOptionsFlags.CheckBoxes;
	}

	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class DSCViewOptions: GFSCViewOptions
	{ 
		[System.ComponentModel.Description("Показывать столбец с/н")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool SerialNo
		{
			// These switches work like the base class ones but use the device-only bits, all of
			// which start cleared.
			get { return flags.HasFlag(SCViewOptionsFlags.SerialNo); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.SerialNo;
				else flags &= ~SCViewOptionsFlags.SerialNo;
			}
		}
		[System.ComponentModel.Description("Показывать столбец получения данных")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool Receiving
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Receiving); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.Receiving;
				else flags &= ~SCViewOptionsFlags.Receiving;
			}
		}
		[System.ComponentModel.Description("Показывать столбец получения сообщений")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool Message
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Message); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.Message;
				else flags &= ~SCViewOptionsFlags.Message;
			}
		}
		[System.ComponentModel.Description("Показывать столбец индикатора наличия данных")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool OnlineIndicator
		{
			get { return flags.HasFlag(SCViewOptionsFlags.OnlineIndicator); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.OnlineIndicator;
				else flags &= ~SCViewOptionsFlags.OnlineIndicator;
			}
		}
		[System.ComponentModel.Description("Показывать недоступные устройства")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool InaccessibleDevices
		{
			get { return flags.HasFlag(SCViewOptionsFlags.InaccessibleDevices); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.InaccessibleDevices;
				else flags &= ~SCViewOptionsFlags.InaccessibleDevices;
			}
		}
		[System.ComponentModel.Description("Показывать источники данных")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool DataSources
		{
			get { return flags.HasFlag(SCViewOptionsFlags.DataSources); }
			set
			{
				if (value) flags |= SCViewOptionsFlags.DataSources;
				else flags &= ~SCViewOptionsFlags.DataSources;
			}
		}

		public override string ToString()
		{
			return flags.ToString();
		}
	}
	[System.Reflection.Obfuscation(Exclude = true)]
	public class ElementImagePropsEx : ElementImageProps
	{
		public Image img;
		/// <summary>
		/// Copies every display field from props and resolves the actual image by looking up
		/// props.image in the given collection. The collection must contain that entry when the
		/// object is built.
		/// </summary>
		public ElementImagePropsEx(ElementImageProps props, DevExpress.Utils.Images collection)
		{
			this.image = props.image;
			this.turn = props.turn;
			this.opaque = props.opaque;
			this.parameter = props.parameter;
			this.oper = props.oper;
			this.value = props.value;
			this.img = collection[image];
		}
	}

	public static class DevSwitchPrmStatusInfoExtenders
	{
		/// <summary>
		/// Only grows imageSize, never shrinks it, so the caller passes a starting size and gets
		/// back the largest width and the largest height across all small images. For example, a
		/// start of 16x16 with images 24x12 and 20x20 gives 24x20. Entries with no smallImages are
		/// skipped, and a null array leaves the size unchanged.
		/// </summary>
		public static void updateImageSize(this DevSwitchPrmStatusInfo[] statusesInfo, ref Size imageSize)
		{
			if (statusesInfo == null)
				return;
			foreach (var image in statusesInfo.Where(p => p.smallImages != null).SelectMany(p => p.smallImages))
				lock (image)
				{
					if (imageSize.Width < image.Width)
						imageSize.Width = image.Width;
					if (imageSize.Height < image.Height)
						imageSize.Height = image.Height;
				}
		}
	}

	public static class PrintableComponentLinkExtenders
	{
		static readonly Font ExportHeaderFont = new Font("Tahoma", 14, FontStyle.Bold);
		static readonly Font ExportFooterFont = new Font("Tahoma", 8);

		public static void SetMarginalHeaderArea(this PrintableComponentLink sender, CreateAreaEventArgs e, string header, string filter = null)
		{
			e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Center);
			e.Graph.Font = ExportHeaderFont;
			// The header band spans the page width and is the font height plus 5 units tall. The
			// filter text below starts at that band's height.
			var r = new RectangleF(0, 0, e.Graph.ClientPageSize.Width, e.Graph.Font.Height + 5);
			e.Graph.DrawString(header, Color.Black, r, BorderSide.None).HorzAlignment = DevExpress.Utils.HorzAlignment.Center;

			// Without filter text only the centred header is drawn.
			if (string.IsNullOrWhiteSpace(filter))
				return;
			e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Far);
			e.Graph.Font = ExportFooterFont;
			// The filter rectangle starts directly below the header and is right-aligned in a
			// smaller font.
			r = new RectangleF(0, r.Height, r.Width, r.Height + e.Graph.Font.Height);
			e.Graph.DrawString(filter, Color.Black, r, BorderSide.None).HorzAlignment = DevExpress.Utils.HorzAlignment.Far;
		}

		public static void SetMarginalFooterArea(this PrintableComponentLink sender, CreateAreaEventArgs e, string format)
		{
			e.Graph.Font = ExportFooterFont;
			e.Graph.BackColor = Color.Transparent;
			// The rectangle has zero width and both bricks use AutoWidth, so each sizes to its own
			// text. The date/time uses the caller's format and is aligned near (left), and the
			// page-of-total counter is centred.
			RectangleF r = new RectangleF(0, 0, 0, e.Graph.Font.Height);
			PageInfoBrick p = e.Graph.DrawPageInfo(PageInfo.DateTime, format, Color.Black, r, BorderSide.None);
			p.Alignment = BrickAlignment.Near;
			p.AutoWidth = true;
			p = e.Graph.DrawPageInfo(PageInfo.NumberOfTotal, "", Color.Black, r, BorderSide.None);
			p.Alignment = BrickAlignment.Center;
			p.AutoWidth = true;
		}

		/// <summary>
		/// The extension is appended without a dot, so fileName must already end with one:
		/// "report." becomes "report.xlsx". Print opens the preview dialog over owner and returns
		/// without writing or opening a file.
		/// </summary>
		public static void Export(this PrintableComponentLink link, Extension ext, string fileName, System.Windows.Forms.IWin32Window owner)
		{
			switch (ext)
			{
				case Extension.Xlsx: link.ExportToXlsx(fileName += "xlsx"); break;
				case Extension.Csv: link.ExportToCsv(fileName += "csv"); break;
				case Extension.Html: link.ExportToHtml(fileName += "html"); break;
				case Extension.Mht: link.ExportToMht(fileName += "mht"); break;
				case Extension.Pdf: link.ExportToPdf(fileName += "pdf"); break;
				case Extension.Png: link.ExportToImage(fileName += "png", new ImageExportOptions(System.Drawing.Imaging.ImageFormat.Png)); break;
				case Extension.Rtf: link.ExportToRtf(fileName += "rtf"); break;
				case Extension.Print: link.ShowPreviewDialog(owner); break;
			}
			if (ext == Extension.Print)
				return;
			// The exported file is opened with its associated program. If Process.Start throws,
			// for example because no program is registered for the extension, the system "Open
			// with" dialog is shown through rundll32 instead.
			try
			{
				System.Diagnostics.Process.Start(fileName);
			}
			catch (Exception)
			{
				string params_ = string.Format(@"{0}\\shell32.dll, OpenAs_RunDLL {1}", Environment.GetFolderPath(Environment.SpecialFolder.System), fileName);
				System.Diagnostics.Process.Start("rundll32.exe", params_);
			}
		}
	}

	public static class FileExtenders
	{
		/// <summary>
		/// A null buffer is silently ignored. With tryUAC, a direct write that fails with
		/// UnauthorizedAccessException is handed to UACOperations.Write with the same arguments.
		/// The write is asynchronous, so the method returns before the data reaches disk, and only
		/// errors raised while opening the file can reach this catch.
		/// </summary>
		public static void Write(this byte[] buff, string fileName, Action<FileInfo> afterWriteHandler = null, bool tryUAC = true)
		{
			if (buff == null)
				return;

			if (tryUAC)
			{
				try
				{
					writeDirect(buff, fileName, afterWriteHandler);
				}
				catch (UnauthorizedAccessException)
				{
					ZennoDor.Classes.UACOperations.Write(fileName, buff, afterWriteHandler);
				}
			}
			else
			{
				writeDirect(buff, fileName, afterWriteHandler);
			}
		}

		private static void writeDirect(byte[] buff, string fileName, Action<FileInfo> afterWriteHandler)
		{
			var dir = Path.GetDirectoryName(fileName);
			// The missing parent directory is created first. A bare file name has no directory
			// part and skips this step.
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}

			// FileMode.Create truncates an existing file. The final true opens the stream for
			// asynchronous I/O, which the BeginWrite below relies on.
			var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Delete, 4096, true);
			// The callback runs when the write finishes, typically on a thread-pool thread rather
			// than the caller's thread, so afterWriteHandler must not touch UI controls directly.
			fs.BeginWrite(buff, 0, buff.Length, delegate(IAsyncResult asyncResult)
			{
				var myStream = (FileStream)asyncResult.AsyncState;
				try
				{
					fs.EndWrite(asyncResult);
				}
				catch (IOException)
				{
					return;
				}
				finally
				{
					myStream.Close();
				}
				// The handler runs only after a successful write and after the stream is closed,
				// so it can reopen or move the file.
				if (afterWriteHandler != null)
				{
					afterWriteHandler(new FileInfo(fileName));
				}
			}, fs);
		}
	}

	public class TechControlPrmsInfo
	{
		public ReportTimeSpan reportTimeSpan;
		public Dictionary<string, double> prmsValues;
		public Dictionary<string, ReportTimeSpan> prmsIntervals;
	}

	/// <summary>
	/// Immutable pair of proxy host and credentials; both fields are set once in the constructor.
	/// </summary>
	public class GetProxyResult
	{
		public readonly NetworkSetting Host;
		public readonly NetworkLoginPasswordCredential Credentials;

		public GetProxyResult(NetworkSetting host, NetworkLoginPasswordCredential credentials)
		{
			Host = host;
			Credentials = credentials;
		}
	}

	public sealed class StageDataArrays : StageArrays
	{
		public System.Collections.Generic.SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays;
		public DevSwitchPrmStatusInfo[] gfArray;
		public DevSwitchPrmStatusInfo[] dvArray;

		public DevSwitchPrmStatusInfo[] onStatusesInfo;
		public DevSwitchPrmStatusInfo[] offStatusInfo;

		public AddressDisplayPriority addrDisplayPriority;
		public bool addDistanceToAddress;

		/// <summary>
		/// The fields from arrays must be copied before the switch, because the switch reads
		/// valArrays, gfArray and dvArray. When arrays is null, the value-based kinds as well as
		/// GeoFence and Device all leave onStatusesInfo null.
		/// </summary>
		public StageDataArrays(DevPrmInfo prmInfo, DataArrays arrays, StageArrays stageArrays)
		{
			if (arrays != null)
			{
				this.valArrays = arrays.valArrays;
				this.gfArray = arrays.computeInfo.initInfo.gfArray;
				this.dvArray = arrays.computeInfo.initInfo.dvArray;

				this.addrDisplayPriority = arrays.computeInfo.addrDisplayPriority;
				this.addDistanceToAddress = arrays.computeInfo.addDistanceToAddress;
			}

			switch (prmInfo.onStatusesDefined)
			{
				// Condition parameters carry their own "on" statuses. The value-like kinds below
				// look theirs up in valArrays by parameter name, leaving null when the name is
				// missing.
				case StatusesDefinedType.Condition:
					this.onStatusesInfo = prmInfo.onStatusesInfo;
					break;
				case StatusesDefinedType.Value:
				case StatusesDefinedType.Driver:
				case StatusesDefinedType.Implement:
				case StatusesDefinedType.Route:
				case StatusesDefinedType.GeoFenceType:
				case StatusesDefinedType.StatusType:
				case StatusesDefinedType.Bits:
				case StatusesDefinedType.Task:
					if (valArrays != null)
						valArrays.TryGetValue(prmInfo.name, out onStatusesInfo);
					break;
				case StatusesDefinedType.GeoFence:
					this.onStatusesInfo = gfArray;
					break;
				case StatusesDefinedType.Device:
					this.onStatusesInfo = dvArray;
					break;
			}

			// Off statuses always come from the parameter itself, whatever its kind. The stage
			// fields are copied only when stageArrays is given; otherwise they keep their
			// defaults.
			this.offStatusInfo = prmInfo.offStatusInfo;

			if (stageArrays != null)
			{
				this.stagesInfoArray = stageArrays.stagesInfoArray;
				this.stage = stageArrays.stage;
			}
		}
	}
} 
