/*
 * Shows a journal of monitoring events in a banded DevExpress grid: it reads past rows from a
 * per-name SQLite file and appends live events as they arrive. SetDatabaseName must run first to
 * fix the file path; SetDataSource then reads JournalItems and JournalEvents for a date range and
 * merges them, ordered by time, into the list behind the BindingSource, while both AddItem
 * overloads append to that same list. Every column is unbound, so cell values come from
 * view_CustomUnboundColumnData. Three columns are drawn by hand with severity backgrounds from the
 * static backs array, which RaiseConfigurationChanged rebuilds. A focus change fills the side grid
 * with the event's custom data, and a double click either selects a device or shows a hint.
 */
using GarraTix;
using GarraTix.Extenders;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHMonitor
{
	public class UC_EventGrid : UserControl
	{
		/// <summary>
		/// Host services used for module lookup, serial numbers, the user data folder, logging and
		/// device selection; it must be set before SetDatabaseName or any load.
		/// </summary>
		internal IZennoDor shell;
		/// <summary>
		/// Stays null until SetDatabaseName runs, and SetDataSource does nothing while it is null
		/// or empty.
		/// </summary>
		private string databaseFilePath;
		/// <summary>
		/// Read in fillJournalItemFields to choose between the parent group's full name and its
		/// short name for the group column.
		/// </summary>
		private bool showFullGroupPath;
		/// <summary>
		/// Background brushes indexed by JournalItem.Severity (0, 1 and 2 by default). The field is
		/// static, so RaiseConfigurationChanged on one instance recolours every instance.
		/// </summary>
		private static SolidBrush[] backs = new SolidBrush[]
		{
			new SolidBrush(Color.FromArgb(64, 102, 144, 201)),
			new SolidBrush(Color.FromArgb(64, 255, 219, 77)),
			new SolidBrush(Color.FromArgb(64, 255, 0, 0))
		};
		/// <summary>
		/// Brush for all hand-drawn text and the row fore colour; setTheme recreates it on every
		/// skin change.
		/// </summary>
		private SolidBrush whiteBrush;
		private string databaseName = "";
		[Translatable]
		public string str_ErrorDatabase = "";
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Prefix of the Name of every column built from custom properties, so that
		/// createNewColumns can find and remove exactly those columns.
		/// </summary>
		private const string CUSTOM_PROP_ = "CUSTOM_PROP_";
		[Translatable]
		public string str_EventLatency = "";
		public string str_MonitoringStarted = "";
		public string str_MonitoringStopped = "";
		private DevExpress.XtraGrid.GridControl journalGrid;
		private AdvBandedGridView bandedGridView1;
		private BandedGridColumn colDT;
		private BandedGridColumn colDeviceName;
		private BandedGridColumn colDeviceGroup;
		private BandedGridColumn colSerialNo;
		private BandedGridColumn colEventDT;
		private BandedGridColumn colParamCaption;
		private BandedGridColumn colValueText;
		private BandedGridColumn colParamName;
		private DevExpress.Utils.ToolTipController journalGrid_ToolTip;
		private System.Windows.Forms.BindingSource journalGrid_Source;
		private BandedGridColumn colMessage;
		private GridBand gridBand4;
		private GridBand gridBand7;
		private GridBand gridBand6;
		private DevExpress.XtraGrid.GridControl gridHints;
		private DevExpress.XtraGrid.Views.Grid.GridView bandedGridView2;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private GridColumn colPropName;
		private GridColumn colPropText;

		public UC_EventGrid()
		{
			this.InitializeComponent();
			// The brush is built once here and again on each StyleChanged, so it exists before any
			// cell is drawn.
			this.setTheme(this.journalGrid.LookAndFeel);
			this.journalGrid.LookAndFeel.StyleChanged += setTheme;
		}

		private void setTheme(object sender, EventArgs e)
		{
			this.setTheme((UserLookAndFeel)sender);
		}

		/// <summary>
		///  Установить цветовую тему сетки.
		/// </summary>
		/// <param name="Skin">Выбранная цветовая тема сетки.</param>
		private void setTheme(UserLookAndFeel Skin)
		{
			// A white row fore colour from the grid skin is kept as it is; any other colour is
			// replaced by the common skin's WindowText colour.
			Color foreColor = DevExpress.Skins.GridSkins.GetSkin(Skin)[GridSkins.SkinGridRow].Color.ForeColor;
			if (foreColor != Color.White)
			{
				foreColor = DevExpress.Skins.CommonSkins.GetSkin(Skin).Colors[CommonColors.WindowText];
			}

			// The old brush is disposed before it is replaced, so repeated skin changes do not
			// leave GDI brushes behind.
			if (this.whiteBrush != null)
			{
				this.whiteBrush.Dispose();
			}
			this.whiteBrush = new SolidBrush(foreColor);
		}

		/// <summary>
		///		Прорисовка ячеек сетки
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Аргументы события отрисовки ячейки таблицы сетки.</param>
		private void view_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Only JournalItem rows are drawn by hand; JournalEventItem rows and other objects
			// fall through to default drawing.
			var journalItem = this.bandedGridView1.GetRow(e.RowHandle) as JournalItem;
			if (journalItem != null)
			{
				drawGridRow(journalItem, e);
			}
		}
		
		/// <summary>
		/// Only the value, device name and parameter caption cells are drawn here, and Handled is
		/// set only for those cells. For any other column the appearance colours are still set, so
		/// the grid paints it with the severity colours.
		/// </summary>
		private void drawGridRow(JournalItem item, RowCellCustomDrawEventArgs e)
		{
			var font = colValueText.AppearanceCell.Font;

			SolidBrush backColor = null;
			// A severity outside the backs array still uses backs[0] for the hand-drawn cells, but
			// it leaves the appearance colours of the other cells unchanged.
			if (item.Severity >= 0 && item.Severity < backs.Length)
			{
				backColor = backs[item.Severity];
				e.Appearance.BackColor = backColor.Color;
				e.Appearance.ForeColor = whiteBrush.Color;
			}
			else
			{
				backColor = backs[0];
			}

			try
			{
				if (e.Column == colValueText)
				{
					CommonHelper.FillBackground(e.Graphics, e.Bounds, backColor);
					// For a NotEqual rule whose value is a Guid, the cell shows the previous
					// value's icon and text instead of the current ones.
					if (item.RuleType == RuleType.NotEqual && item.Value is Guid)
					{
						CommonHelper.DrawImageText(e.Graphics, e.Bounds, font, whiteBrush, item.iconValuePrev, item.ValuePrevText);
					}
					else
					{
						CommonHelper.DrawImageText(e.Graphics, e.Bounds, font, whiteBrush, item.iconValue, item.ValueText);
					}
					e.Handled = true;
				}
				else if (e.Column == colDeviceName)
				{
					CommonHelper.FillBackground(e.Graphics, e.Bounds, backColor);
					CommonHelper.DrawImageText(e.Graphics, e.Bounds, font, whiteBrush, item.iconSmall, item.DeviceName);
					e.Handled = true;
				}
				else if (e.Column == colParamCaption)
				{
					CommonHelper.FillBackground(e.Graphics, e.Bounds, backColor);

					// Слева - название свойства
					var sizes = e.Graphics.MeasureString(item.ParamCaption, font);
					// The caption is vertically centred and kept 16 pixels short of the right
					// edge, leaving room for the condition sign. For example, a 20-pixel row with
					// 14-pixel text starts the text at Top + 3.
					e.Graphics.DrawString(
						item.ParamCaption, font, whiteBrush,
						new RectangleF(e.Bounds.Left, e.Bounds.Top + (e.Bounds.Height - sizes.Height) / 2, e.Bounds.Width - 16, e.Bounds.Height));

					// Справа - условие генерации события
					var condition = "";
					// A rule type with no case here leaves the condition empty, so no sign is
					// drawn on the right.
					switch (item.RuleType)
					{
						case RuleType.Equal: condition = "==";
							break;
						case RuleType.NotEqual: condition = "<>";
							break;
						case RuleType.LessThan: condition = "<";
							break;
						case RuleType.MoreThan: condition = ">";
							break;
						case RuleType.Range: condition = "><";
							break;
					}
					sizes = e.Graphics.MeasureString(condition, font);
					// The sign is right-aligned with a 3-pixel margin, so its rectangle runs from
					// right to Bounds.Right.
					var right = e.Bounds.Right - sizes.Width - 3;
					e.Graphics.DrawString(
						condition, font, whiteBrush,
						new RectangleF(right, e.Bounds.Top + (e.Bounds.Height - sizes.Height) / 2, e.Bounds.Right - right, sizes.Height));

					e.Handled = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		///		Обработчик двойного клика мыши - 
		///			выбирает устройство или показывает подсказку со свойствами события
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Аргументы события нажатия кнопки мыши.</param>
		private void journalGrid_DoubleClick(object sender, MouseEventArgs e)
		{
			// The focused row is read, not the row under the cursor. A row without customData
			// hides the hint and does nothing else, even on the device columns.
			var journalItem = this.bandedGridView1.GetFocusedRow() as JournalItem;
			var journalItemCustomData = journalItem?.customData;
			if (journalItemCustomData == null)
			{
				this.journalGrid_ToolTip.HideHint();
				return;
			}

			var hitInfo = this.bandedGridView1.CalcHitInfo(e.Location);
			if (hitInfo == null) { return; }

			if (hitInfo.Column == colDeviceName || hitInfo.Column == colDeviceGroup)
			{
				// Открыть устройство
				var id = hitInfo.Column == colDeviceName ? journalItem.DeviceID : journalItem.groupID;
				// Every module that implements IDeviceSelector is asked to select the device or
				// group id, one call per module.
				var modules = shell.GetModulesGuidArray(m => m is IDeviceSelector).Select(m => shell.GetModuleInfo(m));
				foreach (var module in modules)
				{
					shell.ExecuteByAnotherProvider(p => ((IDeviceSelector)p).SelectDevice(id), module.GUID);
				}
			}
			else if (hitInfo.Column != this.colParamName)
			{
				// Показать подсказку со свойствами и значениями события
				var hint = journalItemCustomData.Parms == null ? new List<string>() : journalItemCustomData.Parms
					.Select(p => new 
					{
						parm = journalItem.Module?.GetChannel(0).GetParameterByName(p.Key) as DevPrmsGroupInfo,
						p.Key,
						p.Value,
					})
					.Select(s => (s.parm?.caption ?? "<" + s.Key + ">") + ": " + s.Value)
					.ToList();

				// The latency line is the whole number of seconds from EventDTUTC to DT. For
				// example, DT 12:00:10 and EventDTUTC 12:00:03 give 7. Because this line is always
				// added, the Aggregate below never runs on an empty list.
				hint.Add(string.Format(str_EventLatency, (int)journalItem.DT.Subtract(journalItem.EventDTUTC).TotalSeconds));

				this.journalGrid_ToolTip.ShowHint(hint.Aggregate((s, i) => s + Environment.NewLine + i), ToolTipLocation.Fixed, this.journalGrid.PointToScreen(e.Location));
			}
		}

		/// <summary>
		///		Обработчик события нажатия кнопки мыши - прячет подсказку
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Аргументы события нажатия кнопки мыши.</param>
		private void journalGrid_MouseClick(object sender, MouseEventArgs e)
		{
			this.journalGrid_ToolTip.HideHint();
		}

		/// <summary>
		///		Создание новых колонок при конфигурировании
		/// </summary>
		/// <param name="props">Список пользовательских свойств устройств</param>
		private void createNewColumns(string[] props)
		{
			// BeginUpdate with EndUpdate in the finally block batches the column changes into one
			// layout pass, even when an exception is thrown.
			this.bandedGridView1.BeginUpdate();
			try
			{
				// Удаляем все колонки пользовательских свойств
				foreach (var column in this.bandedGridView1.Columns.Where(c => c.Name.StartsWith(CUSTOM_PROP_)).ToArray())
				{
					this.bandedGridView1.Columns.Remove(column);
				}

				// Добавляем новые колонки
				foreach (var customProp in props)
				{
					// Tag is set only on these custom columns; fillJournalItemRow relies on a
					// non-null Tag to read the value from customData.Props by FieldName.
					var newColumn = new BandedGridColumn()
					{
						Caption = customProp,
						UnboundType = UnboundColumnType.String,
						Visible = true,
						OwnerBand = this.gridBand6,
						Name = CUSTOM_PROP_ + customProp,
						OptionsColumn =
						{
							AllowEdit = false,
							ReadOnly = true,
						},
						OptionsFilter =
						{
							AutoFilterCondition = AutoFilterCondition.Contains,
						},
						FieldName = customProp,
						Tag = customProp,
					};
					
					this.bandedGridView1.Columns.Add(newColumn);
				}

				// Показать-скрыть дополнительную панель
				this.gridBand6.Visible = props.Any();
			}
			finally
			{
				this.bandedGridView1.EndUpdate();
			}
		}

		/// <summary>
		///  Обработчик событий грида, связанных с запросом данных.
		/// </summary>
		/// <param name="sender">Источник события</param>
		/// <param name="e">Аргументы события запроса данных колонки.</param>
		private void view_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// Only requests to read a value are handled; writes to unbound columns are ignored.
			if (!e.IsGetData)
			{
				return;
			}

			var journalItem = e.Row as JournalItem;
			if (journalItem != null)
			{
				fillJournalItemRow(journalItem, e);
				return;
			}

			var eventItem = e.Row as JournalEventItem;
			if (eventItem != null)
			{
				fillJournalEventRow(eventItem, e);
			}
		}

		private void fillJournalItemRow(JournalItem journalItem, CustomColumnDataEventArgs e)
		{
			// Built-in columns have a null Tag and are mapped one by one. A custom column gets a
			// value only when the row has customData that contains its FieldName; otherwise the
			// cell stays empty.
			if (e.Column.Tag == null)
			{
				if (e.Column == colDeviceName)
				{
					e.Value = journalItem.DeviceName;
					return;
				}
				if (e.Column == colDeviceGroup)
				{
					e.Value = journalItem.DeviceGroup;
					return;
				}
				if (e.Column == colDT)
				{
					e.Value = journalItem.DTLocal;
					return;
				}
				if (e.Column == colSerialNo)
				{
					e.Value = journalItem.SerialNo;
					return;
				}
				if (e.Column == colEventDT)
				{
					e.Value = journalItem.EventDT;
					return;
				}
				if (e.Column == colParamCaption)
				{
					e.Value = journalItem.ParamCaption;
					return;
				}
				if (e.Column == colValueText)
				{
					// An empty current text falls back to the previous value's text, which matches
					// what drawGridRow paints for NotEqual rules on Guid values.
					e.Value = string.IsNullOrEmpty(journalItem.ValueText) ? journalItem.ValuePrevText : journalItem.ValueText;
					return;
				}
				if (e.Column == colParamName)
				{
					e.Value = journalItem.Address;
					return;
				}
				if (e.Column == colMessage)
				{
					e.Value = journalItem.Message;
					return;
				}
			}
			else if (journalItem.customData != null)
			{
				if (journalItem.customData.Props.TryGetValue(e.Column.FieldName, out object propValue))
				{
					e.Value = propValue;
				}
			}
		}

		/// <summary>
		/// Start and stop marker rows fill only the time and name columns; every other cell stays
		/// empty.
		/// </summary>
		private void fillJournalEventRow(JournalEventItem item, CustomColumnDataEventArgs e)
		{
			if (e.Column == colDeviceName)
			{
				e.Value = item.DeviceName;
				return;
			}
			if (e.Column == colDT)
			{
				e.Value = item.DTLocal;
				return;
			}
		}

		/// <summary>
		/// Добавляет событие в таблицу.
		/// </summary>
		/// <param name="item">Добавляемый объект.</param>
		public void AddItem(JournalItem item, RuleContainer rule)
		{
			// The list is created on first use, so live events can arrive before any load from the
			// database.
			var list = this.journalGrid_Source.DataSource as List<JournalBaseItem>;
            if (list == null)
            {
                this.journalGrid_Source.DataSource = list = new List<JournalBaseItem>();
            }

			// The TimeOfDay of the rule's IgnorePeriod is used as a duration. A zero duration
			// turns merging off.
			TimeSpan ignorePeriod = rule.Rule.Action.IgnorePeriod.TimeOfDay;
			if (ignorePeriod != TimeSpan.Zero)
			{
				// The last existing row with the same DeviceID and the same iconSmall reference is
				// the candidate to merge into. For example, with a 5-minute period, an event 3
				// minutes after that row only increments its Counter and is not added as a new
				// row.
				var last = list.OfType<JournalItem>().LastOrDefault(i => i.DeviceID == item.DeviceID && i.iconSmall == item.iconSmall);
				if (last != null)
				{
					if ((item.DT - last.DT) < ignorePeriod)
					{
						last.Counter++;
						return;
					}
				}
			}

			list.Add(item);

			// Обновляем таблицу.
			this.journalGrid.RefreshDataSource();
		}

		/// <summary>
		/// Добавляет событие.
		/// </summary>
		/// <param name="eventType">Признак начала или окончания работы.</param>
		public void AddItem(EventType eventType)
		{
			var list = this.journalGrid_Source.DataSource as List<JournalBaseItem>;
			if (list == null)
			{
				this.journalGrid_Source.DataSource = list = new List<JournalBaseItem>();
			}
			
			// The marker is stamped with the UTC time from DateTime.UtcNow.
			var item = new JournalEventItem() { DT = DateTime.UtcNow };

			item.DeviceName = eventType == EventType.Start ? str_MonitoringStarted : str_MonitoringStopped;
			list.Add(item);

			// Обновляем таблицу.
			this.journalGrid.RefreshDataSource();
		}

		/// <summary>
		///  Вызывается после конфигурирования модуля.
		/// </summary>
		/// <param name="props">Список пользовательских свойств устройств</param>
		public void RaiseConfigurationChanged(string[] props, ModIndSettings settings)
		{
			// When props is null, the custom columns are left as they are, but the group-path
			// setting and the colours below are still applied.
			if (props != null)
			{
				if (this.journalGrid_Source.DataSource == null)
				{
					this.journalGrid_Source.DataSource = new List<JournalBaseItem>();
				}
				this.createNewColumns(props);
			}
			showFullGroupPath = settings.ShowFullGroup;
			// The brushes are rebuilt from the settings: one per behavior, each with BGOpacity as
			// its alpha. Invalidate then repaints the grid with the new colours.
			backs = new SolidBrush[settings.Behaviors.Length];
			for (int i = 0; i < backs.Length; i++)
			{
				backs[i] = new SolidBrush(Color.FromArgb(settings.BGOpacity, Color.FromArgb(settings.Behaviors[i].Background)));
			}
			this.journalGrid.Invalidate();
		}

		internal void SetDatabaseName(string name)
		{
			databaseName = name;

			// The Monitoring folder under the user data folder is created if it is missing, and
			// the file path becomes Journal_<name>.dat inside it.
			var folder = Path.Combine(this.shell.UserDataFolder, "Monitoring");
			if (!Directory.Exists(folder)) { var dir = Directory.CreateDirectory(folder); }

			this.databaseFilePath = Path.Combine(folder, "Journal_" + databaseName + ".dat");

            // The side panel with the custom-data grid starts collapsed and is opened here.
            this.gridHints.Visible = true;
			this.splitContainerControl1.Collapsed = false;
		}

		/// <summary>
		/// Загружает таблицу данных из базы данных, применяя фильтр.
		/// </summary>
		internal void SetDataSource(DateTime fromDateTime, DateTime toDateTime, EventSeverity severity, RuleContainerRT ruleContainer)
		{
			if (string.IsNullOrEmpty(databaseFilePath))
			{
				return;
			}

			// Сохранить выделенную строку в гриде
			var handle = this.bandedGridView1.FocusedRowHandle;

			try
			{
				// Загружаем данные из SQLite базы данных или создаем новый список.
				this.bandedGridView1.BeginDataUpdate();

				using (var connection = ConnectToDatabase())
				{
					var items = this.LoadJournalItems(connection, fromDateTime, toDateTime, severity, ruleContainer);
					var eventItems = this.LoadJournalEventItem(connection, fromDateTime, toDateTime);
					connection.Close();

					// Journal rows and start/stop markers are merged and ordered by DT into one
					// new list. That list replaces the data source, so the list used by AddItem is
					// replaced too.
					this.journalGrid_Source.DataSource = items.Concat(eventItems).OrderBy(i => i.DT).ToList();
					this.createNewColumns(ruleContainer.getCustomProps());
					this.bandedGridView1.FocusedRowHandle = handle;
				}
			}
			catch (Exception ex)
			{
				// On any failure, the message of the inner exception (or of the exception itself)
				// is logged, and the grid shows an empty list with the custom columns still
				// rebuilt.
				this.shell.Logger.LogWarn(this.str_ErrorDatabase + (ex.InnerException ?? ex).Message);
				this.journalGrid_Source.DataSource = new List<JournalBaseItem>();
				this.createNewColumns(ruleContainer.getCustomProps());
			}
			finally
			{
				this.bandedGridView1.EndDataUpdate();
			}
		}

		private List<JournalBaseItem> LoadJournalItems(IDbConnection connection, DateTime fromDateTime, 
		                                    			DateTime toDateTime, EventSeverity severity, RuleContainerRT ruleContainer)
		{
			// Modules are keyed by GUID so that each row's DeviceID can be matched to its name,
			// group and icons; a missing key leaves the module null.
			var modules = this.shell.GetElements(ElementType.Module).ToDictionary(i => i.Key.GUID, i => new ModuleEntry(i.Key, i.Value));

			List<int> severityes = new List<int>();

			// The flags become severity codes for the SQL IN list. For example, Normal and Error
			// give "0,2".
			if (severity.HasFlag(EventSeverity.Normal))	{ severityes.Add(0); }
			if (severity.HasFlag(EventSeverity.Warning)) { severityes.Add(1); }
			if (severity.HasFlag(EventSeverity.Error))	{ severityes.Add(2); }
			// With no flags set, the list holds only -1, so the Aggregate has an item to work on
			// and the IN list is never empty.
			if (!severityes.Any())
			{
				severityes.Add(-1);
			}

			// The left join adds the coordinates of the latest state point for the same module and
			// parameter at or before each journal row's time. A row with no such point gets null
			// coordinates.
			var command = new SQLiteCommand(
				 @"SELECT J.ID AS [ID], J.DateTime AS [DT], J.ModuleGUID AS [DeviceID], 
                          J.ValueText AS [ValueText], J.ValueGUID AS [ValueUID], 
                          J.ValuePrevText AS [ValuePrevText], J.ValuePrevGUID AS [ValuePrevUID], 
                          J.Value AS [Value], J.ValuePrev AS [ValuePrev],
                          J.ParamCaption AS [ParamCaption], J.ParamName AS [ParamName],
						  J.RuleID, J.RuleType, J.Severity, J.EventDT, J.Counter, J.DieValue, J.CustomData, 
						  S.Latitude, S.Longitude
                   FROM JournalItems J
                   LEFT OUTER JOIN StatePoints S ON S.ModuleGUID = J.ModuleGUID AND S.Parameter = J.ParamName AND S.[DateTime] = (SELECT MAX(S2.[DateTime]) FROM StatePoints S2 WHERE S2.DateTime <= J.DateTime AND S2.ModuleGUID = J.ModuleGUID AND S2.Parameter = J.ParamName)
                   WHERE J.Severity in (" + severityes.Select(i => i.ToString()).Aggregate((s1, s2) => s1 + "," + s2) + 
				   	 ") AND ((J.DateTime >= @FromDateTime) AND (J.DateTime <= @ToDateTime)) ORDER BY J.DateTime")
			{
				Connection = connection as SQLiteConnection
			};

			// Both bounds are converted to UTC before they are compared with the stored DateTime
			// values, and both bounds are inclusive.
			command.Parameters.AddRange(new[]
			{
				new SQLiteParameter("@FromDateTime", fromDateTime.ToUniversalTime()),
				new SQLiteParameter("@ToDateTime", toDateTime.ToUniversalTime()),
			});

			var items = new List<JournalBaseItem>();
			using (var reader = command.ExecuteReader())
			{
				var deviceTypes = ruleContainer.getItemsDictionary();

				while(reader.Read())
				{
					modules.TryGetValue((Guid)reader[nameof(JournalItem.DeviceID)], out var module);
					items.Add(this.fillJournalItemFields(reader, module, deviceTypes));
				}

				reader.Close();
			}

			return items;
		}

		private JournalItem fillJournalItemFields(DbDataReader reader, ModuleEntry module, System.Collections.Generic.Dictionary<int, ItemContainer> deviceTypes)
		{
			// For both DateTime fields, the ticks read from the database are kept and only the
			// Kind is set to Local.
			var item = new JournalItem()
			{
				ID = (long)reader["ID"],
				DT = new DateTime(((DateTime)reader[nameof(JournalItem.DT)]).Ticks, DateTimeKind.Local),
				DeviceID = (Guid)reader[nameof(JournalItem.DeviceID)],
				ValueText = reader[nameof(JournalItem.ValueText)] as string ?? "",
				ValueUID = reader[nameof(JournalItem.ValueUID)] != null && !(reader[nameof(JournalItem.ValueUID)] is DBNull)
					? (Guid?)reader[nameof(JournalItem.ValueUID)] : null,
				ValuePrevText = reader[nameof(JournalItem.ValuePrevText)] as string ?? "",
				ValuePrevUID = reader[nameof(JournalItem.ValuePrevUID)] != null && !(reader[nameof(JournalItem.ValuePrevUID)] is DBNull)
					? (Guid?)reader[nameof(JournalItem.ValuePrevUID)] : null,
				Value = CommonHelper.FromBLOB<object>(reader[nameof(JournalItem.Value)] as byte[], false),
				ValuePrev = CommonHelper.FromBLOB<object>(reader[nameof(JournalItem.ValuePrev)] as byte[], false),
				ParamCaption = reader[nameof(JournalItem.ParamCaption)] as string ?? "",
				ParamName = reader[nameof(JournalItem.ParamName)] as string ?? "",
				RuleID = (Guid)reader[nameof(JournalItem.RuleID)],
				RuleType = (RuleType)(int)reader[nameof(JournalItem.RuleType)],
				Severity = (int)reader[nameof(JournalItem.Severity)],
				EventDTUTC = new DateTime(((DateTime)reader[nameof(JournalItem.EventDT)]).Ticks, DateTimeKind.Local),
				Counter = (int)reader[nameof(JournalItem.Counter)],
				customData = CommonHelper.FromBLOB<JournalItemCustomData>(reader["CustomData"] as byte[],
																		(int)reader["DieValue"] > 0),
			};
			// A location is set only when both coordinates are present; they are read as decimal
			// and converted to double.
			if (!(reader["Longitude"] is DBNull) && !(reader["Latitude"] is DBNull))
			{
				item.Location = new Coordinates(
					(double)(decimal)reader["Longitude"],
					(double)(decimal)reader["Latitude"],
					0);
			}

            // Module может отсутствовать, если пользователь предварительно не запускал конфигуратор.
            if (module != null)
			{
				item.DeviceName = module.info.Name;
				item.SerialNo = this.shell.GetSerialNumber(module.info.GUID) ?? 0;
				item.groupID = module.info.Parent?.GUID ?? Guid.Empty;
				item.iconBig = module.image.ImageBig;
				item.iconSmall = module.image.ImageSmall;
				item.DeviceGroup = module.info.Parent != null ? showFullGroupPath ? module.info.Parent.FullName : module.info.Parent.Name : "";
			}
			else
			{
				item.DeviceName = "<" + item.DeviceID;
				item.SerialNo = 0;
				item.DeviceGroup = "";
			}

			// Заполняем параметры 
			if (deviceTypes.TryGetValue(item.SerialNo, out var itemCont))
			{
				item.parms = itemCont.parms;
				if (itemCont.parms != null)
				{
					if (itemCont.parms.TryGetValue(item.ParamName, out var param))
					{
						var injectVal = ExtendersCommon.getValue(param, item.Value, shell);
						// An empty result leaves the icon as it was rather than clearing it.
						if (!injectVal.IsEmpty)
						{
							item.iconValue = injectVal.Image;
						}

						injectVal = ExtendersCommon.getValue(param, item.ValuePrev, shell);
						if (!injectVal.IsEmpty)
						{
							item.iconValuePrev = injectVal.Image;
						}
					}
					else
					{
						item.iconValuePrev = item.iconValue = null;
					}
				}
			}
			else
			{
				item.parms = new Dictionary<string, DevPrmInfo>();
			}

			return item;
		}

		private List<JournalBaseItem> LoadJournalEventItem(IDbConnection connection, DateTime fromDateTime, DateTime toDateTime)
		{
			var command = new SQLiteCommand(
				 @"SELECT J.ID AS [ID], J.DateTime AS [DateTime], J.DieValue AS [DieValue]
                   FROM JournalEvents J
                   WHERE ((J.DateTime >= @FromDateTime) AND (J.DateTime <= @ToDateTime))
                   ORDER BY J.DateTime")
			{
				Connection = connection as SQLiteConnection
			};

			command.Parameters.AddRange(new[]
			{
				new SQLiteParameter("@FromDateTime", fromDateTime.ToUniversalTime()),
				new SQLiteParameter("@ToDateTime", toDateTime.ToUniversalTime()),
			});

			var items = new List<JournalBaseItem>();
			using (var reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					items.Add(this.fillJournalEventFields(reader));
				}

				reader.Close();
			}

			return items;
		}

		private JournalEventItem fillJournalEventFields(DbDataReader reader)
		{
			var item = new JournalEventItem()
			{
				ID = (long)reader["ID"],
				DT = new DateTime(((DateTime)reader[nameof(JournalEventItem.DT)]).Ticks, DateTimeKind.Local),
				DeviceName = (int)reader["DieValue"] != (int)EventType.Start ? str_MonitoringStopped : str_MonitoringStarted,
            };

			return item;
		}

		/// <summary>
		/// Returns an already opened connection, which the caller owns and disposes; the data
		/// source is databaseFilePath.
		/// </summary>
		private IDbConnection ConnectToDatabase()
		{
			var connection = new SQLiteConnection();

			var connectionStringBuilder = new SQLiteConnectionStringBuilder();
			connectionStringBuilder.DataSource = this.databaseFilePath;
			
			connection.ConnectionString = connectionStringBuilder.ToString();

			connection.Open();
			return connection;
		}

		private void view_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			var item = this.bandedGridView1.GetFocusedRow() as JournalItem;
			// A row without customData, or a marker row, clears and disables the side grid.
			if (item?.customData == null)
			{
				this.gridHints.DataSource = null;
				this.gridHints.Enabled = false;
				return;
			}

			List<LookUpEditItem> custProps = new List<LookUpEditItem>();
			if (item.customData.Parms != null)
			{
				custProps.AddRange(item.customData.Parms.Select(c => new LookUpEditItem(c.Value, c.Key)));
			}
			if (item.customData.ParmTabular != null)
			{
				custProps.AddRange(item.customData.ParmTabular.Select(c => new LookUpEditItem(c.Value, c.Key)));
			}
			// Parms entries are added before ParmTabular entries, so when two items share a
			// Display value, the Parms one is kept. The result is sorted by Display.
			this.gridHints.DataSource = custProps.GroupBy(g => g.Display).Select(g => g.First()).OrderBy(c => c.Display).ToArray();
			this.gridHints.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. All journal columns are unbound, so FieldName only names them, and
		/// every value comes from CustomUnboundColumnData. The hint panel (Panel2) starts
		/// collapsed.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.journalGrid = new DevExpress.XtraGrid.GridControl();
			this.journalGrid_Source = new System.Windows.Forms.BindingSource(this.components);
			this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colDT = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colDeviceName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colDeviceGroup = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colSerialNo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gridBand7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colEventDT = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colParamCaption = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colValueText = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colParamName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colMessage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.journalGrid_ToolTip = new DevExpress.Utils.ToolTipController(this.components);
			this.gridHints = new DevExpress.XtraGrid.GridControl();
			this.bandedGridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colPropName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPropText = new DevExpress.XtraGrid.Columns.GridColumn();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			((System.ComponentModel.ISupportInitialize)(this.journalGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.journalGrid_Source)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridHints)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// journalGrid
			// 
			this.journalGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.journalGrid.DataSource = this.journalGrid_Source;
			this.journalGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.journalGrid.Location = new System.Drawing.Point(0, 0);
			this.journalGrid.MainView = this.bandedGridView1;
			this.journalGrid.Name = "journalGrid";
			this.journalGrid.Size = new System.Drawing.Size(1201, 778);
			this.journalGrid.TabIndex = 2;
			this.journalGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView1});
			this.journalGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.journalGrid_MouseClick);
			this.journalGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.journalGrid_DoubleClick);
			// 
			// bandedGridView1
			// 
			this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand4,
            this.gridBand6,
            this.gridBand7});
			this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colDT,
            this.colEventDT,
            this.colDeviceName,
            this.colParamCaption,
            this.colValueText,
            this.colParamName,
            this.colDeviceGroup,
            this.colSerialNo,
            this.colMessage});
			this.bandedGridView1.GridControl = this.journalGrid;
			this.bandedGridView1.Name = "bandedGridView1";
			this.bandedGridView1.OptionsBehavior.Editable = false;
			this.bandedGridView1.OptionsBehavior.ReadOnly = true;
			this.bandedGridView1.OptionsSelection.MultiSelect = true;
			this.bandedGridView1.OptionsView.ColumnAutoWidth = true;
			this.bandedGridView1.OptionsView.ShowAutoFilterRow = true;
			this.bandedGridView1.OptionsView.ShowGroupPanel = false;
			this.bandedGridView1.OptionsView.ShowIndicator = false;
			this.bandedGridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.view_CustomDrawCell);
			this.bandedGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.view_FocusedRowChanged);
			this.bandedGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.view_CustomUnboundColumnData);
			// 
			// gridBand4
			// 
			this.gridBand4.Caption = "Устройство";
			this.gridBand4.Columns.Add(this.colDT);
			this.gridBand4.Columns.Add(this.colDeviceName);
			this.gridBand4.Columns.Add(this.colDeviceGroup);
			this.gridBand4.Columns.Add(this.colSerialNo);
			this.gridBand4.Name = "gridBand4";
			this.gridBand4.VisibleIndex = 0;
			this.gridBand4.Width = 325;
			// 
			// colDT
			// 
			this.colDT.AppearanceCell.Options.UseTextOptions = true;
			this.colDT.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colDT.AppearanceHeader.Options.UseTextOptions = true;
			this.colDT.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colDT.Caption = "Н/д";
			this.colDT.DisplayFormat.FormatString = "g";
			this.colDT.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colDT.FieldName = "DT";
			this.colDT.Name = "colDT";
			this.colDT.OptionsColumn.AllowEdit = false;
			this.colDT.OptionsColumn.FixedWidth = true;
			this.colDT.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
			this.colDT.Visible = true;
			this.colDT.Width = 71;
			// 
			// colDeviceName
			// 
			this.colDeviceName.Caption = "Имя";
			this.colDeviceName.FieldName = "Name";
			this.colDeviceName.Name = "colDeviceName";
			this.colDeviceName.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
			this.colDeviceName.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colDeviceName.Visible = true;
			this.colDeviceName.Width = 117;
			// 
			// colDeviceGroup
			// 
			this.colDeviceGroup.AppearanceHeader.Options.UseTextOptions = true;
			this.colDeviceGroup.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.colDeviceGroup.Caption = "Группа";
			this.colDeviceGroup.FieldName = "DeviceGroup";
			this.colDeviceGroup.Name = "colDeviceGroup";
			this.colDeviceGroup.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
			this.colDeviceGroup.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colDeviceGroup.Visible = true;
			this.colDeviceGroup.Width = 67;
			// 
			// colSerialNo
			// 
			this.colSerialNo.Caption = "Serial";
			this.colSerialNo.FieldName = "SerialNo";
			this.colSerialNo.Name = "colSerialNo";
			this.colSerialNo.OptionsColumn.FixedWidth = true;
			this.colSerialNo.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
			this.colSerialNo.Visible = true;
			this.colSerialNo.Width = 70;
			// 
			// gridBand6
			// 
			this.gridBand6.AppearanceHeader.Options.UseTextOptions = true;
			this.gridBand6.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.gridBand6.Caption = "Свойства";
			this.gridBand6.Name = "gridBand6";
			this.gridBand6.VisibleIndex = 1;
			this.gridBand6.Width = 93;
			// 
			// gridBand7
			// 
			this.gridBand7.Caption = "Событие";
			this.gridBand7.Columns.Add(this.colEventDT);
			this.gridBand7.Columns.Add(this.colParamCaption);
			this.gridBand7.Columns.Add(this.colValueText);
			this.gridBand7.Columns.Add(this.colParamName);
			this.gridBand7.Columns.Add(this.colMessage);
			this.gridBand7.Name = "gridBand7";
			this.gridBand7.VisibleIndex = 2;
			this.gridBand7.Width = 781;
			// 
			// colEventDT
			// 
			this.colEventDT.AppearanceCell.Options.UseTextOptions = true;
			this.colEventDT.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colEventDT.AppearanceHeader.Options.UseTextOptions = true;
			this.colEventDT.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colEventDT.Caption = "Н/д";
			this.colEventDT.DisplayFormat.FormatString = "G";
			this.colEventDT.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colEventDT.FieldName = "EventDT";
			this.colEventDT.Name = "colEventDT";
			this.colEventDT.OptionsColumn.FixedWidth = true;
			this.colEventDT.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
			this.colEventDT.Visible = true;
			this.colEventDT.Width = 71;
			// 
			// colParamCaption
			// 
			this.colParamCaption.AppearanceHeader.Options.UseTextOptions = true;
			this.colParamCaption.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.colParamCaption.Caption = "Параметр";
			this.colParamCaption.FieldName = "ParamCaption";
			this.colParamCaption.Name = "colParamCaption";
			this.colParamCaption.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
			this.colParamCaption.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colParamCaption.Visible = true;
			this.colParamCaption.Width = 121;
			// 
			// colValueText
			// 
			this.colValueText.Caption = "Value";
			this.colValueText.FieldName = "ValueText";
			this.colValueText.Name = "colValueText";
			this.colValueText.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
			this.colValueText.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colValueText.Visible = true;
			this.colValueText.Width = 161;
			// 
			// colParamName
			// 
			this.colParamName.AppearanceHeader.Options.UseTextOptions = true;
			this.colParamName.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.colParamName.Caption = "Address";
			this.colParamName.FieldName = "Address";
			this.colParamName.Name = "colParamName";
			this.colParamName.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
			this.colParamName.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colParamName.Visible = true;
			this.colParamName.Width = 136;
			// 
			// colMessage
			// 
			this.colMessage.Caption = "Message";
			this.colMessage.FieldName = "Message";
			this.colMessage.Name = "colMessage";
			this.colMessage.OptionsColumn.AllowEdit = false;
			this.colMessage.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
			this.colMessage.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colMessage.Visible = true;
			this.colMessage.Width = 292;
			// 
			// gridHints
			// 
			this.gridHints.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridHints.Location = new System.Drawing.Point(0, 0);
			this.gridHints.MainView = this.bandedGridView2;
			this.gridHints.Name = "gridHints";
			this.gridHints.Size = new System.Drawing.Size(0, 0);
			this.gridHints.TabIndex = 3;
			this.gridHints.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView2});
			// 
			// bandedGridView2
			// 
			this.bandedGridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPropName,
            this.colPropText});
			this.bandedGridView2.GridControl = this.gridHints;
			this.bandedGridView2.Name = "bandedGridView2";
			this.bandedGridView2.OptionsBehavior.Editable = false;
			this.bandedGridView2.OptionsView.ShowDetailButtons = false;
			this.bandedGridView2.OptionsView.ShowGroupPanel = false;
			this.bandedGridView2.OptionsView.ShowIndicator = false;
			// 
			// colPropName
			// 
			this.colPropName.Caption = "Имя";
			this.colPropName.FieldName = "Display";
			this.colPropName.Name = "colPropName";
			this.colPropName.OptionsColumn.FixedWidth = true;
			this.colPropName.OptionsColumn.ReadOnly = true;
			this.colPropName.Visible = true;
			this.colPropName.VisibleIndex = 0;
			// 
			// colPropText
			// 
			this.colPropText.Caption = "Value";
			this.colPropText.FieldName = "Value";
			this.colPropText.Name = "colPropText";
			this.colPropText.OptionsColumn.FixedWidth = true;
			this.colPropText.OptionsColumn.ReadOnly = true;
			this.colPropText.Visible = true;
			this.colPropText.VisibleIndex = 1;
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Collapsed = true;
			this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.journalGrid);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.Controls.Add(this.gridHints);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(1206, 778);
			this.splitContainerControl1.SplitterPosition = 186;
			this.splitContainerControl1.TabIndex = 4;
			// 
			// UC_EventGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.Name = "UC_EventGrid";
			this.Size = new System.Drawing.Size(1206, 778);
			((System.ComponentModel.ISupportInitialize)(this.journalGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.journalGrid_Source)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridHints)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Сведения о модуле и его изображениях.
		/// </summary>
		private class ModuleEntry
		{
			/// <summary>
			/// Module description taken from shell.GetElements. It supplies the name, the parent
			/// group and the GUID used for the serial number lookup.
			/// </summary>
			internal readonly GroupOrElementInfo info;
			/// <summary>
			/// Icons for the module; the small one is also the key that AddItem uses when merging
			/// repeated events.
			/// </summary>
			internal readonly ElementImage image;

			internal ModuleEntry(GroupOrElementInfo info, ElementImage image)
			{
				this.info = info;
				this.image = image;
			}
		}
    }
}
