/*
 * Builds DevExpress editor items for rule settings. The first getRepositoryItem chooses which
 * comparison types a rule's operator combo offers, from the parameter's return type and its status
 * entries. The second builds the value editor that suits the parameter's type. Both look the
 * rule's parameter up among tabular parameters first, then among final ones.
 */
using System;
using System.Linq;
using GarraTix;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHMonitor
{
	public static class RuleExtenders
	{
		/// <summary>
		/// The RT_ constants are positions in ElmIndOptSheet.RuleTypes and are used as indexes into
		/// it below.
		/// </summary>
		public const int RT_LESS = 0;
		public const int RT_EQU = 1;
		public const int RT_NOT_EQU = 2;
		public const int RT_MORE = 3;
		public const int RT_RANGE = 4;
		public const int RT_LIST = 5;
		public const int RT_NOT_IN_LIST = 6;

		internal static RepositoryItem getRepositoryItem(this RuleSetting c, TreeParametersContainer parameters)
		{
			DevPrmInfo p;
			// An empty or unknown parameter offers only equality.
			if (String.IsNullOrEmpty(c.Parameter) ||
				(p = parameters.FindTabular(c.Parameter) ?? parameters.FindFinal(c.Parameter)) == null)
			{//только равно
				var comboLess = new RepositoryItemImageComboBox();
				comboLess.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value));
				return comboLess;
			}

			// GUID element-reference parameters support only equal and not equal.
			if (p.returnType == ReturnType.rtGuidS2 || p.returnType == ReturnType.rtGuidS1)
			{//только равно или неравно
				var _RT_NOT_EQU = new RepositoryItemImageComboBox();
				_RT_NOT_EQU.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value));
				_RT_NOT_EQU.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Value));
				return _RT_NOT_EQU;
			}

			// Any status entry, on or off, limits the choice to equal, not equal and list.
			if ((p.onStatusesInfo != null && p.onStatusesInfo.Length > 0) || (p.offStatusInfo != null && p.offStatusInfo.Length > 0))
			{//равно, неравно, список
				var _RT_LIST = new RepositoryItemImageComboBox();
				_RT_LIST.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value));
				_RT_LIST.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Value));
				_RT_LIST.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_LIST].Display, ElmIndOptSheet.RuleTypes[RT_LIST].Value));
				return _RT_LIST;
			}

			var repository = new RepositoryItemImageComboBox();
			// Both status arrays are null or empty at this point. A non-boolean parameter
			// therefore gets every rule type in RuleTypes order, while a plain boolean gets only
			// equality.
			if(p.returnType != ReturnType.rtBoolean || (p.onStatusesInfo != null && p.onStatusesInfo.Length > 0) || (p.offStatusInfo != null && p.offStatusInfo.Length > 0))
				for(int i = 0; i < ElmIndOptSheet.RuleTypes.Length; ++i)
					repository.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[i].Display, ElmIndOptSheet.RuleTypes[i].Value));
			else
				repository.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value));
			return repository;
		}

		/// <summary>
		/// Returns null when the rule has no parameter or the type has no editor here.
		/// </summary>
		internal static RepositoryItem getRepositoryItem(this RuleSetting c, TreeParametersContainer parameters, IZennoDor shellProvider)
		{
			if (String.IsNullOrEmpty(c.Parameter))
				return null;

			var p = parameters.FindTabular(c.Parameter) ?? parameters.FindFinal(c.Parameter);
			if(p == null)
				return null;
			switch (p.returnType)
			{
			case ReturnType.rtBoolean:
			case ReturnType.rtTBoolean:
			case ReturnType.rtLong:
			case ReturnType.rtDWord:
			case ReturnType.rtFloat:
				// Numeric parameters without any statuses get a plain editor: a two-state check
				// box for booleans, or a float or integer spin edit. rtTBoolean gets null.
				if (p.onStatusesInfo == null || p.onStatusesInfo.Length == 0)
				{
					if(p.offStatusInfo == null || p.offStatusInfo.Length == 0)
					{
						if(p.returnType == ReturnType.rtBoolean)
							return new RepositoryItemCheckEdit() { AllowGrayed = false };
						else if(p.returnType == ReturnType.rtFloat)
							return new RepositoryItemSpinEdit() { IsFloatValue = true };
						else if(p.returnType == ReturnType.rtLong || p.returnType == ReturnType.rtDWord)
							return new RepositoryItemSpinEdit() { IsFloatValue = false };
						return null;
					}
				}

				// Combo values follow getStateByIndex: the off status is 0 and on-statuses are 1,
				// 2, ... in array order. The image index counts only entries that have an image.
				// For example, an imageless off status followed by two on-statuses with images
				// gives values 0, 1, 2 with image indexes -1, 0, 1.
				var repositoryCombo = new RepositoryItemImageComboBox();
				var imageCollection = new ImageCollection();

				var ndx = 0;
				if (p.offStatusInfo != null && p.offStatusInfo.Length > 0)
				{
					var off = p.offStatusInfo[0];
					if (off.smallImages != null && off.smallImages.Length > 0)
					{
						imageCollection.AddImage(off.smallImages[0]);
						repositoryCombo.Items.Add(new ImageComboBoxItem(off.description, 0, ndx));
						++ndx;
					}
					else
						repositoryCombo.Items.Add(new ImageComboBoxItem(off.description, 0, -1));
				}
                
				int value = 1;
				if (p.onStatusesInfo != null && p.onStatusesInfo.Length > 0)
					foreach (var state in p.onStatusesInfo)
					{
						if (state.smallImages != null && state.smallImages.Length > 0)
						{
							imageCollection.AddImage(state.smallImages[0]);
							repositoryCombo.Items.Add(new ImageComboBoxItem(state.description, value, ndx));
							++ndx;
						}
						else
							repositoryCombo.Items.Add(new ImageComboBoxItem(state.description, value, -1));
						++value;
					}
                
				if (repositoryCombo.Items.Count == 0)
					return new RepositoryItemSpinEdit()
					{
						IsFloatValue = p.returnType == ReturnType.rtFloat,
						AllowNullInput = DefaultBoolean.False
					};

				repositoryCombo.SmallImages = imageCollection;
				return repositoryCombo;
			case ReturnType.rtDate:
				// Null is refused, and the short-date mask also serves as the display format.
				return new RepositoryItemDateEdit()
				{
					AllowNullInput = DefaultBoolean.False,
					EditMask = "d",
					Mask =
					{
						UseMaskAsDisplayFormat = true
					}
				};
			case ReturnType.rtTime:
				return new RepositoryItemTimeEdit()
				{
					AllowNullInput = DefaultBoolean.False
				};
			case ReturnType.rtString:
				return new RepositoryItemTextEdit()
				{
					AllowNullInput = DefaultBoolean.False
				};
            case ReturnType.rtGuidS1:
			case ReturnType.rtGuidS2:
				{
					var et = ElementType.T_NULL;
					// Like ToElementType, but otDiagnostic is also mapped. Any other type yields
					// no editor.
					switch (p.onStatusesDefined)
					{
					case StatusesDefinedType.otState:
						et = ElementType.T_STATE;
						break;
					case StatusesDefinedType.otNode:
						et = ElementType.T_NODE;
						break;
					case StatusesDefinedType.otPSU:
						et = ElementType.T_PROCESS;
						break;
					case StatusesDefinedType.otReg:
						et = ElementType.T_OBJ;
						break;
					case StatusesDefinedType.otDiagnostic:
						et = ElementType.T_DIAGNOSTIC;
						break;
					default:
						return null;
					}
					// Only the first image list from the module images is used for the tree icons.
					var thisModuleImages = shellProvider.GetModuleImages(et)[0];
					// Nodes from every root are flattened, duplicates are dropped, and each is
					// wrapped as an ElementItem. The tree hierarchy is rebuilt from the flat array
					// through ParentFieldName and KeyFieldName.
					var toSelect = shellProvider.GetElementNodes(et, Guid.Empty, true).SelectMany(n => n.ToList()).Distinct().Select(n => new ElementItem(n)).ToArray();
					var editTreeList = new RepositoryItemTreeListLookUpEdit()
					{
						AllowDropDownWhenReadOnly = DefaultBoolean.False,
						AllowNullInput = DefaultBoolean.False,
						DisplayMember = ElementItem.NameField,
						ValueMember = ElementItem.GuidField
					};
					editTreeList.TreeList.ParentFieldName = ElementItem.GuidListField;
					editTreeList.TreeList.KeyFieldName = ElementItem.GuidField;
					editTreeList.TreeList.ImageIndexFieldName = ElementItem.ImageNdxField;
					editTreeList.TreeList.OptionsView.ShowIndicator = false;
					editTreeList.TreeList.OptionsView.ShowHorzLines = false;
					editTreeList.TreeList.OptionsView.ShowVertLines = false;
					editTreeList.TreeList.SelectImageList = thisModuleImages;
					// The default columns are replaced by one visible name column, whose caption
					// is the field name.
					editTreeList.TreeList.Columns.Clear();
					var name = editTreeList.TreeList.Columns.Add();
					name.FieldName = ElementItem.NameField;
					name.Visible = true;
					name.Caption = ElementItem.NameField;
					editTreeList.DataSource = toSelect;
					return editTreeList;
				}
			// Other return types write a trace line naming the type and get no editor.
			default:
				System.Diagnostics.Trace.WriteLine("===Исправь! "+ p.returnType);
				return null;
			}
		}
	}
}
