/*
 * Imports elements from several file formats: two code page 1251 text layouts keyed by numeric
 * IDs, a line-based layout with coordinates, Excel sheets, PLT files, and KML or KMZ. Each record
 * becomes a string property dictionary, which is passed to CreateElement_Worker with folder data,
 * any geometry and the file extension. The line and row importers take the file's index i within a
 * batch of MaxCount files, so the whole batch maps onto 0–100 on the BackgroundWorker, and they
 * check CancellationPending as they go. The text importers keep one properties dictionary for the
 * open record and create it when the next record starts, then once more at end of file. Errors
 * appear in a message box: the Excel importer reports them per row and carries on, while the
 * others abandon the rest of the file.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Classes.Import;
using ZennoDor.Forms;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using FastColoredTextBoxNS;
using KML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZennoDor
{
  public partial class ElementsForm : CustomSetupForm
  {
    #region Обработчики импортер

    #region ImportSLIVSubstation
    /// <summary>
    /// Reads a code page 1251 text file made of blocks, each opened by a line containing "&lt;tag".
    /// A non-zero numeric tag starts an element block, whose name=value lines become its
    /// properties. Tag zero starts a folder block, which sets the folder name and two folder
    /// properties. After a non-numeric tag, lines are ignored until the next tag. Each element is
    /// created when the next tag or the end of the file is reached.
    /// </summary>
    private void ImportSLIVSubstation(string FileName, string FileExt, int Percent, int i, int MaxCount, CurrentStatus pInfo, BackgroundWorker bw)
    {
      try
      {
        string[] Lines = File.ReadAllLines(FileName, Encoding.GetEncoding(1251));
        // Captures everything after '<' up to '>' or the end of the line, so "<12>" yields "12";
        // lines with no '<' carry properties.
        Regex Tag = new Regex(@"<([^>]*)");

        string CurrentFolder = string.Empty;

        Dictionary<string, string> Properties = Utils.CreateDictionaryString();
        Dictionary<string, string> FolderProperties = Utils.CreateDictionaryString();

        // While WasBreak is true, property lines are ignored; it starts true, so anything before
        // the first tag is skipped.
        bool WasBreak = true;

        // Progress counts lines across the whole batch: with i = 1, MaxCount = 4 and 200 lines,
        // counting starts at 200 of 800, so this file moves the bar from 25% to 50%.
        int iCounter = i * Lines.Length;
        int iMax = MaxCount * Lines.Length;

        int CreateElement = 0;

        foreach (string sline in Lines)
        {
          bool _WasBreak = false;

          Match M = Tag.Match(sline);

          string tag = M.Success ? M.Groups[1].Value : null;

          if (String.IsNullOrEmpty(tag))
          {
            if (!WasBreak)
            {
              // Splitting into at most two pieces keeps any '=' inside the value; a line without
              // '=' yields one piece and is skipped.
              string[] props = sline.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
              if (props.Length >= 2)
              {
                string name = props[0].Trim();
                if (CreateElement != 0)
                {
                  // If a name repeats within one element, the first value is kept.
                  if (!Properties.ContainsKey(name))
                  {
                    Properties.Add(name, props[1].Trim());
                  }
                }
                else if (name == Resources.str_ObjectTypeValue)
                {
                  // Starting a new folder resets its properties, and the source file name is
                  // always recorded first.
                  CurrentFolder = props[1].Trim();
                  FolderProperties.Clear();
                  FolderProperties.Add(Resources.str_AutoGraphFileName, Path.GetFileName(FileName));
                }
                else if (name == Resources.str_FolderProperty1ForImportSLIV || name == Resources.str_FolderProperty2ForImportSLIV)
                {
                  if (!FolderProperties.ContainsKey(name))
                  {
                    FolderProperties.Add(name, props[1].Trim());
                  }
                }
              }
            }
          }
          else
          {
            // A tag closes the previous block, so the element collected so far is created before
            // its properties are cleared.
            if (CreateElement != 0)
            {
              if (!WasBreak)
              {
                Guid eEnd = CreateElement_Worker(pInfo, Properties, CurrentFolder, FolderProperties, "Описание", null, null, null, CreateElement, 0, 0, 0, null, null, -1, null, FileExt);
              }
            }

            Properties.Clear();

            if (bw.CancellationPending)
            {
              // On cancellation, the element just closed has already been created; WasBreak stops
              // the final flush below from creating anything more.
              _WasBreak = WasBreak = true;
            }
            else
            {
              // TryParse writes 0 on failure. A non-numeric tag therefore gives CreateElement 0
              // with WasBreak true, while "<0" gives 0 with WasBreak false, which is the folder
              // state.
              WasBreak = !Int32.TryParse(tag, out CreateElement);
            }
          }

          int _Percent = 100 * ++iCounter / iMax;
          // ReportProgress is called only when the integer percentage changes, not for every line.
          if (Percent != _Percent)
          {
            Percent = _Percent;
            bw.ReportProgress(_Percent, pInfo.CurrentText);
          }

          if (_WasBreak)
          {
            break;
          }
        }

        // The last block has no following tag, so it is flushed here.
        if (CreateElement != 0)
        {
          if (!WasBreak)
          {
            Guid eEnd = CreateElement_Worker(pInfo, Properties, CurrentFolder, FolderProperties, "Описание", null, null, null, CreateElement, 0, 0, 0, null, null, -1, null, FileExt);
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception abandons the rest of the file; elements already created are kept and the
        // error is shown in a message box.
        DialogResult res = Message(SPrintF_Exeption(str_ImportFromFileError, this, Utils.GetExceptionInfo(ex)), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region ImportSLIV
    /// <summary>
    /// Reads a code page 1251 file where each line has the form "ID: name=value; name=value"; every
    /// valid line becomes one element with no folder.
    /// </summary>
    private void ImportSLIV(string FileName, string FileExt, int Percent, int i, int MaxCount, CurrentStatus pInfo, BackgroundWorker bw)
    {
      try
      {
        string[] Lines = File.ReadAllLines(FileName, Encoding.GetEncoding(1251));

        int iCounter = i * Lines.Length;
        int iMax = MaxCount * Lines.Length;

        int CreateElement = 0;

        foreach (string sline in Lines)
        {
          // Only the first ':' separates the ID, so colons inside property values survive.
          string[] parts = sline.Split(new char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);

          if (parts.Length >= 2)
          {
            // IDs must lie in 1..9,999,999; lines with other or unparsable IDs are skipped but
            // still count for progress. Example: "42: A=1; B = 2" gives ID 42 with A="1" and
            // B="2".
            if (Int32.TryParse(parts[0], out CreateElement) && CreateElement > 0 && CreateElement < 10000000)
            {
              string[] props = parts[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
              // A fresh dictionary is made for each line, so properties never carry over between
              // elements; within a line, the first value of a repeated name wins.
              Dictionary<string, string> Properties = Utils.CreateDictionaryString(props.Length);
              foreach (string sprop in props)
              {
                string[] attrs = sprop.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (attrs.Length >= 2)
                {
                  string name = attrs[0].Trim();
                  if (!Properties.ContainsKey(name))
                  {
                    Properties.Add(name, attrs[1].Trim());
                  }
                }
              }
              Guid eEnd = CreateElement_Worker(pInfo, Properties, null, null, "Описание", null, null, null, CreateElement, 0, 0, 0, null, null, -1, null, FileExt);
            }
          }

          int _Percent = 100 * ++iCounter / iMax;
          if (Percent != _Percent)
          {
            Percent = _Percent;
            bw.ReportProgress(_Percent, pInfo.CurrentText);
          }

          // Cancellation is checked only after the line in hand has been turned into an element.
          if (bw.CancellationPending)
          {
            break;
          }
        }
      }
      catch (Exception ex)
      {
        DialogResult res = Message(SPrintF_Exeption(str_ImportFromFileError, this, Utils.GetExceptionInfo(ex)), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region ImportDefault
    /// <summary>
    /// Imports rows from the first worksheet of an Excel workbook. The header row decides which
    /// columns are special. SelectedType decides whether a pole column is needed, whether switch
    /// parameter columns are parsed into units, and whether label rows must point at a known
    /// parent.
    /// </summary>
    private void ImportDefault(string FileName, string FileExt, int Percent, int i, int MaxCount, CurrentStatus pInfo, BackgroundWorker bw)
    {
      int nMaxID = 0;
      int _ListLineName = 0;
      int _ListBreakLine = 0;
      int _ListType = 0;
      int _ListPole = 0;
      int _ListID = 0;

      bool CreatePole = SelectedType == ElementType.Pole;
      bool CreateSwitches = SelectedType == ElementType.Switches;
      bool CreateLabels = SelectedType == ElementType.Labels;

      // Values in these columns are trimmed after plain ToString; every other column goes through
      // ToString2.
      string[] SpecialFields = { Resources.str_NumberForImportFromExcel, Resources.str_OLineNameForImportFromExcel, Resources.str_PLinebreakForImportFromExcel, Resources.str_TypeForImportFromExcel, Resources.str_ObjectTypeValue };

      object UnitModule = null;
      // The unit module is fetched only for switches, and only through the first registered
      // extension; without it, parameter columns are ignored.
      if (CreateSwitches)
      {
        var ShellExt = GlobalSettings.Ext1211Files.FirstOrDefault();
        if (ShellExt != null)
        {
          object o = ShellExt.ShellProvider.InvokeExternalFunction(shell => UnitModule = shell.GetUnitModule(), ShellExt.GUID);
        }
      }

      // If the workbook fails to open, the error is reported and the null check below ends the
      // import.
      XLWorkbook wb = null;
      try
      {
        wb = new XLWorkbook(FileName);
      }
      catch (Exception ex)
      {
        DialogResult res = Message(SPrintF_Exeption(str_ImportFromFileError, this, Utils.GetExceptionInfo(ex)), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      IXLWorksheet Sheet = (wb == null || !wb.Worksheets.Any()) ? null : wb.Worksheet(1);
      if (Sheet == null) return;
      // The count includes the header row, which the row loop below never visits.
      int RowCount = Sheet.RowsUsed().Count();

      int iCounter = i * RowCount;
      int iMax = MaxCount * RowCount;

      // Maps header text to a column number. Recognized special headers are stored under their
      // resource spelling whatever their case, so "type" and "TYPE" become the same key.
      Dictionary< string,int> ListFields = Utils.CreateDictionaryInt();
      foreach (IXLCell item in Sheet.FirstRow().CellsUsed())
      {
        string cellvalue = item.GetValue<string>();
        if (String.IsNullOrEmpty(cellvalue)) continue;
        int CurrentID = item.Address.ColumnNumber;
        // If a special header is duplicated, the index variable holds the last such column, while
        // ListFields keeps the first.
        if (String.Compare(cellvalue, Resources.str_PLinebreakForImportFromExcel, true) == 0)
        {
          _ListBreakLine = CurrentID;
          cellvalue = Resources.str_PLinebreakForImportFromExcel;
        }
        else if (String.Compare(cellvalue, Resources.str_TypeForImportFromExcel, true) == 0)
        {
          _ListType = CurrentID;
          cellvalue = Resources.str_TypeForImportFromExcel;
        }
        else if (String.Compare(cellvalue, Resources.str_OLineNameForImportFromExcel, true) == 0)
        {
          _ListLineName = CurrentID;
          cellvalue = Resources.str_OLineNameForImportFromExcel;
        }
        else if (String.Compare(cellvalue, Resources.str_NumberForImportFromExcel, true) == 0 || String.Compare(cellvalue, Resources.str_ObjectTypeValue, true) == 0)
        {
          nMaxID = CurrentID;
          cellvalue = Resources.str_NumberForImportFromExcel;
        }
        else if (String.Compare(cellvalue, Resources.str_IDForImportFromExcel, true) == 0)
        {
          _ListID = CurrentID;
          cellvalue = Resources.str_IDForImportFromExcel;
        }
        else if (CreatePole)
        {
          // The pole column is recognized only when importing poles, and it keeps its header text
          // as written.
          if (String.Compare(cellvalue, Resources.str_PoleForImportFromExcel, true) == 0)
          {
            _ListPole = CurrentID;
          }
        }
        if (!ListFields.ContainsKey(cellvalue))
        {
          ListFields.Add(cellvalue, CurrentID);
        }
      }
      // Two layouts are accepted. The full layout has break-line, type, line-name and number
      // columns (plus the pole column for poles) and sets UsePole true. The short layout has none
      // of the first three, but has the number column plus either the pole column for poles or the
      // ID column otherwise, and sets UsePole false. Anything else is logged and nothing is
      // imported.
      bool UsePole = true;
      if (_ListBreakLine != 0 && _ListType != 0 && _ListLineName != 0 && nMaxID != 0 && (CreatePole && _ListPole != 0 || !CreatePole))
      {
        UsePole = true;
      }
      else if (_ListBreakLine == 0 && _ListType == 0 && _ListLineName == 0 && nMaxID != 0 && (CreatePole && _ListPole != 0 || !CreatePole && _ListID != 0))
      {
        UsePole = false;
      }
      else
      {
        GlobalSettings.LogMessage("Imports.Import_WrongFields");
        return;
      }

      // Row 1 is the header read above, so data starts at row 2.
      foreach (IXLRow Row in Sheet.RowsUsed().Where(item=>item.RowNumber()>1))
      {
        // Errors are caught per row, so a bad row is reported in a message box and the next row is
        // still imported.
        try
        {
          #region CreateElement
          int ElementID = 0;

          if(CreatePole)
          {
            // An empty pole cell leaves ElementID at 0; a non-numeric value, or one outside
            // 0..9,999,999, is logged and also gives 0.
            object objPole = Row.Cell(_ListPole).Value;
            if (!Object.Equals(objPole, String.Empty))
            {
              if ((!Int32.TryParse(objPole.ToString(), out ElementID)) || ElementID < 0 || ElementID > 9999999)
              {
                GlobalSettings.LogMessage(Resources.str_WrongSLIV + objPole.ToString());
                ElementID = 0;
              }
            }
          }

          string CurrentType = Enum.GetName(typeof(GroupNodeType), GroupNodeType.PLine);
          // In the full layout, only rows whose line-name cell is exactly OLine or PLine are
          // imported. The continue also skips this row's progress update and cancellation check
          // below.
          if (UsePole)
          {
            CurrentType = Row.Cell(_ListLineName).GetString();
            if (String.Compare(CurrentType, Enum.GetName(typeof(GroupNodeType), GroupNodeType.OLine)) != 0 && String.Compare(CurrentType, Enum.GetName(typeof(GroupNodeType), GroupNodeType.PLine)) != 0)
            {
              continue;
            }
          }

          Dictionary<int, Unit> Coefficients = new Dictionary<int, Unit>(ListFields.Count - 1);
          Dictionary<string, string> Properties = Utils.CreateDictionaryString(ListFields.Count - 1);
          foreach (KeyValuePair<string, int> item in ListFields)
          {
            // For poles, the pole column has already been read into ElementID, so it is not copied
            // into the properties.
            if (CreatePole && item.Value == _ListPole)
            {
              continue;
            }
            IXLCell Cell = Row.Cell(item.Value);
            XLDataType CellType = Cell.DataType;
            object objCellValue;
            switch (CellType)
            {
              case XLDataType.Text:
                {
                  objCellValue = Cell.GetString();
                  break;
                }
              case XLDataType.Number:
                {
                  // A number whose format contains the time pattern, or whose number format id is
                  // 21, is converted from an OLE Automation date to a DateTime.
                  if (Cell.Style.NumberFormat.Format.Contains(Resources.str_TimeFormatForImportFromExcel) || Cell.Style.NumberFormat.NumberFormatId == 21)
                  {
                    objCellValue = DateTime.FromOADate(Cell.GetDouble());
                  }
                  else
                  {
                    objCellValue = Cell.GetDouble();
                  }
                  break;
                }
              case XLDataType.DateTime:
                {
                  DateTime pGetDateTime = Row.Cell(item.Value).GetDateTime();
                  // A date-time with a non-zero time of day keeps only the time: a cell at 15:30
                  // on any day becomes the TimeSpan 15:30:00. A value at midnight keeps the full
                  // DateTime.
                  if (TimeSpan.Compare(pGetDateTime.TimeOfDay, TimeSpan.Zero) != 0)
                  {
                    objCellValue = pGetDateTime.TimeOfDay;
                  }
                  else
                  {
                    objCellValue = pGetDateTime;
                  }
                  break;
                }
              case XLDataType.TimeSpan:
                {
                  objCellValue = Row.Cell(item.Value).GetTimeSpan();
                  break;
                }
              case XLDataType.Boolean:
                {
                  objCellValue = Row.Cell(item.Value).GetBoolean();
                  break;
                }
              default:
                {
                  objCellValue = Row.Cell(item.Value).Value;
                  break;
                }
            }

            string CellValue = SpecialFields.Contains(item.Key) ? objCellValue.ToString().Trim() : objCellValue.ToString2();
            // Headers without spaces become plain properties, and because ListFields keys are
            // unique, Add cannot collide. Headers with spaces are used only as switch parameter
            // columns and are otherwise dropped.
            if (!item.Key.Contains(' '))
            {
              Properties.Add(item.Key, CellValue);
            }
            else
            {
              if (CreateSwitches && UnitModule != null)
              {
                // A parameter header has exactly two space-separated words. The first four
                // characters of the first word give the parameter number, which groups several
                // columns into one Unit; the second word picks the Unit field that the cell fills.
                if (item.Key.StartsWith(Resources.str_ParametersForImportFromExcel))
                {
                  string[] _Parameters = item.Key.Split(new char[] { ' ' });
                  if (_Parameters.Length == 2)
                  {
                    int curnsi;
                    if (Int32.TryParse(_Parameters[0].Substring(0, 4), out curnsi))
                    {
                      if (!Coefficients.ContainsKey(curnsi))
                      {
                        Coefficients.Add(curnsi, new Unit());
                      }
                      Unit un = Coefficients[curnsi];
                      string _str = _Parameters[1].Trim();
                      // Name sets the unit name, MeasurementUnits sets ToUser, RouteLength sets
                      // ToBase and 1Symbol sets Symbol. Any other second word is ignored, and so
                      // are non-numeric ToUser and ToBase values.
                      if (_str != Resources.str_Name)
                      {
                        if (_str != Resources.str_MeasurementUnits)
                        {
                          if (_str != Resources.str_RouteLength)
                          {
                            if (_str == Resources.str_1Symbol)
                            {
                              un.Symbol = objCellValue.ToString();
                            }
                          }
                          else
                          {
                            double d;
                            if (double.TryParse(objCellValue.ToString(), out d))
                            {
                              un.ToBase = d;
                            }
                          }
                        }
                        else
                        {
                          double d;
                          if (double.TryParse(objCellValue.ToString(), out d))
                          {
                            un.ToUser = d;
                          }
                        }
                      }
                      else
                      {
                        un.Name = objCellValue.ToString();
                      }
                    }
                  }
                }
              }
            }
          }

          if (CreateLabels)
          {
            // A PLine label row is imported only when its break-line cell holds a Guid that is
            // found in SpecialItems.
            if (String.Compare(CurrentType, Enum.GetName(typeof(GroupNodeType), GroupNodeType.PLine)) == 0)
            {
              Guid Parent = Guid.Empty;
              Guid.TryParse(Properties[Resources.str_PLinebreakForImportFromExcel], out Parent);
              if (Parent == Guid.Empty || !SpecialItems.ContainsKey(Parent))
              {
                continue;
              }
            }
          }
          if (CreateSwitches && UnitModule != null)
          {
            if (Coefficients.Any())
            {
              // Units are renumbered from 1 in enumeration order, skipping any whose unit name
              // equals strCountsAdd_2, so parameter numbers in the sheet need not be contiguous.
              int curnsi = 1;
              foreach (Unit UoM in Coefficients.Values.Where(item=>UnitLibrary.Modules.GetUnitName(item) != Resources.strCountsAdd_2))
              {
                Properties[Resources.str_ParametersForImportFromExcel + curnsi++] = Resources.SPrintF("str_ParameterNameValue", UnitLibrary.Modules.GetUnitName(UoM), UnitLibrary.Modules.GetUnitValue(UoM), UnitLibrary.Modules.GetUnitBase(UoM), UnitLibrary.Modules.GetUnitSymbol(UoM));
              }
            }
          }

          // ElementID stays 0 unless a pole number was read above.
          CreateElement_Worker(pInfo, Properties, null, null, Resources.str_NumberForImportFromExcel, null, null, null, ElementID, 0, 0, 0, null, null, -1, null, FileExt);
          #endregion
        }
        catch (Exception ex)
        {
          DialogResult res = Message(SPrintF_Exeption(str_ImportFromFileError, this, Utils.GetExceptionInfo(ex)), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Progress and cancellation are checked after every row that reaches this point, including
        // rows whose creation threw; cancelling returns at once.
        int _Percent = 100 * ++iCounter / iMax;
        if (Percent != _Percent)
        {
          Percent = _Percent;
          bw.ReportProgress(_Percent, pInfo.CurrentText);
        }

        if (bw.CancellationPending)
        {
          return;
        }
      }
    }
    #endregion

    #region ImportSDR
    /// <summary>
    /// Imports a code page 1251 file of name=value lines, where each object-type line starts a new
    /// object. A head coordinate line gives either a point, when its height is non-zero, or an
    /// outer ring, when the height is zero. A points line adds an inner ring, but only after an
    /// outer ring. All objects go into one folder named after the file.
    /// </summary>
    private void ImportSDR(string FileName, string FileExt, int Percent, int i, int MaxCount, CurrentStatus pInfo, BackgroundWorker bw)
    {
      try
      {
        string[] Lines = File.ReadAllLines(FileName, Encoding.GetEncoding(1251));
        // Matches "(lat, lon, height)" with dotted decimals and ", " separators; for example,
        // "(1.5, 2.5, 3.0)" gives 1.5, 2.5 and 3.0.
        Regex Coord = new Regex(@"\((\d*\.\d*)\, (\d*\.\d*)\, (\d*\.\d*)\)");
        string CurrentFolder = Path.GetFileNameWithoutExtension(FileName);

        Dictionary<string, string> FolderProperties = Utils.CreateDictionaryString();
        FolderProperties.Add(Resources.str_AutoGraphFileName, Path.GetFileName(FileName));
        Dictionary<string, string> Properties = Utils.CreateDictionaryString();

        double FirstLat = 0;
        double FirstLon = 0;
        double FirstHeight = 0;

        List<List<KMLSinglePoint>> lExt = null;
        List<List<KMLSinglePoint>> lInt = null;
        Dictionary<string, KMLStyle> _Styles = Utils.CreateDictionaryString<KMLStyle>();


        int iCounter = i * Lines.Length;
        int iMax = MaxCount * Lines.Length;

        string LastTag = null;

        foreach (string sline in Lines)
        {
          bool _WasBreak = false;

          string[] props = sline.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
          if (props.Length >= 2)
          {
            string varname = props[0].Trim();
            if (varname != Resources.str_ObjectTypeValue)
            {
              if (varname == Resources.str_LineHeadCoord)
              {
                FirstHeight = 0;
                Match M = Coord.Match(props[1]);
                if (M.Success)
                {
                  GroupCollection gr = M.Groups;
                  // Longitude is parsed only if latitude succeeds, and height only if both
                  // succeed.
                  if (Utils.TryParseDouble(gr[1].Value, 0, out FirstLat))
                  {
                    if (Utils.TryParseDouble(gr[2].Value, 0, out FirstLon))
                    {
                      Utils.TryParseDouble(gr[3].Value, 0, out FirstHeight);
                    }
                  }
                }
                // With height 3.0, the object is a point and lExt is null; with height 0, the
                // whole value goes through StringToCoords to form an outer ring.
                lExt = FirstHeight == 0 ? Utils.StringToCoords(props[1]) : null;
              }
              else if (varname == Resources.str_LinePointsCoord)
              {
                // Inner coordinates are kept only when this object already has an outer ring.
                lInt = lExt != null ? Utils.StringToCoords(props[1]) : null;
              }
              else if (!Properties.ContainsKey(varname))
              {
                Properties.Add(varname, props[1].Trim());
              }
            }
            else
            {
              // An object-type line closes the previous object, which is created only if it has a
              // non-zero height or an outer ring and is otherwise dropped. Lines before the first
              // object-type line are discarded because LastTag is still null.
              if (LastTag != null)
              {
                if (FirstHeight != 0 || lExt != null)
                {
                  Guid curid = CreateElement_Worker(pInfo, Properties, CurrentFolder, FolderProperties, Resources.str_ObjectTypeValue, Resources.str_Type, null, null, 0, FirstLat, FirstLon, FirstHeight, lExt, lInt, -1, _Styles, FileExt);
                }
              }
              Properties.Clear();
              // The object-type line itself becomes the first property of the new object.
              Properties.Add(varname, props[1].Trim());
              if (bw.CancellationPending)
              {
                _WasBreak = true;
                // Clearing LastTag on cancellation stops the final flush; the previous object was
                // already created above.
                LastTag = null;
              }
              else
              {
                LastTag = props[1].Trim();
                // Geometry is reset so the new object does not inherit the previous object's point
                // or rings.
                FirstHeight = 0;
                lInt = null; lExt = null;
              }
            }
          }

          int _Percent = 100 * ++iCounter / iMax;
          if (Percent != _Percent)
          {
            Percent = _Percent;
            bw.ReportProgress(_Percent, pInfo.CurrentText);
          }

          if (_WasBreak)
          {
            break;
          }
        }
        // The last object has no following object-type line, so it is flushed here under the same
        // geometry condition.
        if (LastTag != null)
        {
          if (FirstHeight != 0 || lExt != null)
          {
            Guid curid = CreateElement_Worker(pInfo, Properties, CurrentFolder, FolderProperties, Resources.str_ObjectTypeValue, Resources.str_Type, null, null, 0, FirstLat, FirstLon, FirstHeight, lExt, lInt, -1, _Styles, FileExt);
          }
        }
      }
      catch (Exception ex)
      {
        DialogResult res = Message(SPrintF_Exeption(str_ImportFromFileError, this, Utils.GetExceptionInfo(ex)), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region ImportMTP
    /// <summary>
    /// Loads a PLT file and creates a single element from its outer and inner rings; this method
    /// reports no progress.
    /// </summary>
    private void ImportMTP(string FileName, string FileExt, int Percent, int i, int MaxCount, CurrentStatus pInfo, BackgroundWorker bw)
    {
      try
      {
        PLTFile p = PLTFile.Load(FileName);
        // A file without outer ring points creates nothing.
        if (!p.PExt.Any())
        {
          return;
        }

        // This dictionary is passed as the folder properties and holds only the source file name.
        Dictionary<string, string> Properties = Utils.CreateDictionaryString();
        Properties.Add(Resources.str_AutoGraphFileName, Path.GetFileName(FileName));
        Dictionary<string, KMLStyle> _Styles = Utils.CreateDictionaryString<KMLStyle>();

        CurrentStatus _pInfo = pInfo;
        // Element properties: the object type is the file name without extension, the fill and
        // line colours are their ARGB integers written in decimal, and the line width is included
        // too.
        Dictionary<string, string> Styles = Utils.CreateDictionaryString();
        Styles.Add(Resources.str_ObjectTypeValue, Path.GetFileNameWithoutExtension(FileName));
        Styles.Add(Resources.str_Pen_Fillcol, p.FillColor.ToArgb().ToString());
        Styles.Add(Resources.str_Pen_LineCol, p.LineColor.ToArgb().ToString());
        Styles.Add(Resources.str_Pen_LineWidth, p.LineWidth.ToString());

        // The folder name is empty; -1 is passed when ObjectType is 10, and 50 otherwise.
        CreateElement_Worker(_pInfo, Styles, String.Empty, Properties, Resources.str_ObjectTypeValue, Resources.str_Pen_Fillcol, Resources.str_Pen_LineCol, Resources.str_Pen_LineWidth, 0, 0, 0, 0, p.PExt.Select(item=>Utils.CoordsToKMLSinglePoint(item)).ToList(), p.PInt.Select(item=>Utils.CoordsToKMLSinglePoint(item)).ToList(), p.ObjectType == 10 ? -1 : 50, _Styles, FileExt);
      }
      catch (Exception ex)
      {
        DialogResult res = Message(SPrintF_Exeption(str_ImportFromFileError, this, Utils.GetExceptionInfo(ex)), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region ImportKML
    private void ImportKML(string FileName, string FileExt, int Percent, int i, int MaxCount, CurrentStatus pInfo, BackgroundWorker bw)
    {
      try
      {
        // The stream stays open until the worker call below returns.
        using (FileStream sr = File.Open(FileName, FileMode.Open, FileAccess.Read))
        {
          Dictionary<string, string> FolderProperties = Utils.CreateDictionaryString();
          FolderProperties.Add(Resources.str_AutoGraphFileName, Path.GetFileName(FileName));
          // The file is read as KMZ only when the extension equals the KMZ resource string; any
          // other extension is read as plain KML.
          KMLFile xKML = KMLFile.Load(sr, 100, FileExt == Resources.str_Kmz);
          Dictionary<string, KMLStyle> Styles = Utils.CreateDictionaryString<KMLStyle>();
          // Element creation for the loaded tree happens in this overload, which also receives the
          // worker, the file-name folder property and an empty style dictionary.
          CreateElement_Worker(pInfo, xKML, xKML, "", FolderProperties, Styles, FileExt, bw);
        }
      }
      catch (Exception ex)
      {
        DialogResult res = Message(SPrintF_Exeption(str_ImportFromFileError, this, Utils.GetExceptionInfo(ex)), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #endregion
  }
}
