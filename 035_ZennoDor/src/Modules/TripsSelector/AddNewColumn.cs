/*
 * Dialog for adding or editing a grid column. The caller picks a constructor for add or edit mode
 * and can preset the public _addValueType and _totalValueType fields. It then shows the form and,
 * once IsOK is true, reads band, columnText, byAlias, the value types and rowCount back. In alias
 * mode the column text carries "[#]" and "[V]" markers; in text mode it is bare. Switching the
 * radio pair reformats the text box between these two forms. Combo items are filled only in Load.
 */
#region Using Directives

using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;

#endregion

namespace ZennoDor.Modules.TripsSelector
{

	public partial class AddNewColumn : XtraForm
	{

		#region Fields

		/// <summary>
		/// Set only by an OK click that passes validation; stays false when the form is cancelled
		/// or closed.
		/// </summary>
		public bool IsOK;
		/// <summary>
		/// Read in Load to preselect the value type, since the combo has no items before then.
		/// </summary>
		public AddValueType _addValueType;
		public TotalValueType _totalValueType;
		private readonly FormType ft;

		[Translatable]
		public string str_AddColumn = "Добавить столбец";
		[Translatable]
		public string str_EditColumn = "Редактировать столбец";
		[Translatable]
		public string str_Add = "Добавить";
		[Translatable]
		public string str_Save = "Сохранить";
		[Translatable]
		public string str_ParameterNameCannotBeEmpty = "Имя параметра не может быть пустым.";
		[Translatable]
		public string[] arr_AddValueType = new string[] { "Тип 1", "Тип 2", "Тип 3", "Тип 4" };
		[Translatable]
		public string[] arr_TotalValueType = new string[] { "Итог 1", "Итог 2", "Итог 3", "Итог 4", "Итог 5", "Итог 6", "Итог 7" };

		#endregion
		#region Construction
		public AddNewColumn()
		{
			InitializeComponent();
		}

		public AddNewColumn(List<GridBand> bands)
		{
			InitializeComponent();
			ft = FormType.ft_Add;
			cbeBands.Properties.Items.AddRange(bands.ToArray());
		}

		public AddNewColumn(String _ColumnText,List<GridBand> bands)
		{
			InitializeComponent();
			// On empty text the constructor stops here, so the band list stays unfilled and ft
			// keeps its default.
			if (_ColumnText.IsEmpty()) return;
			this.columnText = _ColumnText;
			ft = FormType.ft_Edit;
			cbeBands.Properties.Items.AddRange(bands.ToArray());
		}

		#endregion
		#region Properties


		public sealed override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		public GridBand band
		{
			// The as cast yields null when the edit value is typed text rather than a GridBand;
			// bandText gives that text instead.
			get { return cbeBands.EditValue == null ? null : cbeBands.EditValue as GridBand; }
			set { cbeBands.EditValue = value; }
		}

		public String bandText
		{
			get { return cbeBands.Text; }
		}

		public bool byAlias { get { return cbByAlias.Checked; } set { 
			cbByAlias.Checked = value;
			cbByText.Checked = !value;
		} }

		public String columnText
		{
			get
			{
				var ret = teColumnText.Text;
				if(byAlias)
				{
					if (ret.Contains("[#]")==false) ret="[#]"+ret;
					if (!ret.EndsWith("[V]")) ret=ret+"[V]";
				}
				return ret;
			}
			set
			{
				var c = value;
				// Anything before the first "[" is dropped, e.g. "ab[#]cd[V]" becomes "[#]cd[V]",
				// and in text mode that then becomes "cd". A "[" at index 0, or no "[", leaves the
				// value whole.
				var ind2 = c.IndexOf("[");
				if(ind2 >0)
				{
					c = c.Substring(ind2);
				}
				if (byAlias)
				{
					if (c.Contains("[#]") == false) c = "[#]" + c;
					if (!c.EndsWith("[V]")) c = c + "[V]";
				}
				else
				{
					if (c.Contains("[#]"))
						c = c.Replace("[#]", String.Empty);
					if (c.IndexOf("[V]") != -1) c = c.Substring(0, c.IndexOf("[V]"));
				}
				teColumnText.Text = c;
			}
		}

		public AddValueType addValueType
		{
			get { return (AddValueType)cbeAddValueType.SelectedIndex; }
			set
			{
				cbeAddValueType.SelectedIndex = (Int32)value;
				_addValueType = value;
			}
		}

		public TotalValueType totalValueType
		{
			get { return (TotalValueType)cbeTotalValueType.SelectedIndex; }
			set
			{
				cbeTotalValueType.SelectedIndex = (Int32)value;
				_totalValueType = value;
			}
		}

		public Int32 rowCount
		{
			get { return (Int32)sedRowCount.Value; }
			set { sedRowCount.Value = value; }
		}

		#endregion
		#region Methods
		private void reInitControl(FormType form_type)
		{
			btnOK.Text = (form_type == FormType.ft_Add) ? str_Add : str_Save;

			Text = (form_type == FormType.ft_Add ? str_AddColumn : str_EditColumn);
		}

		private void AddNewColumn_Load(object sender, EventArgs e)
		{
			reInitControl(ft);
			cbeAddValueType.Properties.Items.AddRange(arr_AddValueType);
			cbeAddValueType.Properties.DropDownRows = arr_AddValueType.Length;
			cbeAddValueType.SelectedIndex = 0;
			addValueType = _addValueType;
			cbeTotalValueType.Properties.Items.AddRange(arr_TotalValueType);
			cbeTotalValueType.Properties.DropDownRows = arr_TotalValueType.Length;
			cbeTotalValueType.SelectedIndex = 0;
			totalValueType = _totalValueType;
		}

			private void btnOk_Click(object sender, EventArgs e)
		{
			// Markers are stripped first, so a text of only "[#][V]" counts as empty and keeps the
			// dialog open with an error.
			if (columnText.Replace("[#]", String.Empty).Replace("[V]", String.Empty).IsEmpty())
			{
				teColumnText.ErrorText = str_ParameterNameCannotBeEmpty;
				return;
			}
			IsOK = true;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void cbByAlias_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler; feeding the current text back through the
			// setter adds or strips the markers for the new mode.
			this.columnText = teColumnText.Text;
		}
		#endregion
	}
}
