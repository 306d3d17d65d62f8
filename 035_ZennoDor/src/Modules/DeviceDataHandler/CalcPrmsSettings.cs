using GarraTix;
using ZennoDor.Classes;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.Reflection;
using static AGHelpers.TKLocalization;

namespace ZennoDor.Modules.DeviceDataHandler
{
	public sealed partial class CalcPrmsSettings : IAutoGRAPHSettings
	{
		#region ** private members

		string[] IAutoGRAPHSettings.Descriptions => new string[] { _("Обработка параметров", "Parameters processing") };
		private List<DesignerParam> designerParams;
		private Guid selectedGuid;
		private DeviceParametersGroup[] parameterGroups;
		private DeviceNamedParameter[] namedParameters;
		private ConditionProps alineTrackProps, registerMovementProps;
		private string selectedParameterName, selectedParameterList, selectedSettingsTabPage;
		private int parametersTreeHeight;
		[NonSerialized]
		[JsonIgnore]
		public Assembly asm;
		private byte[] rawAssemblyBytes;
		private int internalVersionId;
		static string[] alineTrackCommandNames = Enum.GetNames(typeof(AlineTrackCommand));
		static readonly HashSet<string> registerActionPrefixes = new HashSet<string>(new string[] {
			_("Регистрировать действия   ", "Register actions   "),
			_("Регистрировать ", "Register ") + ACMS.acmbdt,
			_("Регистрировать передачу бита ", "Regiser bit transition ") + ACMS.acmbdt});
		static readonly HashSet<string> specialCalculatorNames = new HashSet<string>(new string[] { "CALCA+", "CALCB", "calcc+.", "SVT,VALNAZ4,VALNAZ3,SVT_PLUS",
			"SVT,TENZOMET", "CALCD+CALCD_PRO", "KLING,VertikaLL-01", "TKVEK_DECERTAX_TELECS,TKVEK_DECERTAX_TELECS_ORIGINAL" });
		#endregion
		#region ** public members

		[MessagePackRuntimeCollectionItemType]
		public List<DesignerParam> designerParamsList
		{
			get
			{
				return designerParams;
			}
			set
			{
				designerParams = value;
			}
		}

		/// <summary>
		/// Guid выбранного калькулятора 
		/// </summary>
		public Guid SelectedGuid
		{
			get
			{
				return selectedGuid;
			}
			set
			{
				selectedGuid = value;
			}
		}
		/// <summary>The groups under the name 035's online track sheet reads them by.</summary>
		[JsonIgnore]
		public DeviceParametersGroup[] DeviceParameters => parameters;

		/// <summary>The settings of kind T that the program gives for the element (035's online track sheet).</summary>
		public static T[] Create<T>(IZennoDor shell, SettingsType type, ElementType element, Guid guid, InheritType inherit) =>
			System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<T>(shell.GetMySettings(type, element, guid, inherit)));

		/// <summary>
		/// Список групп параметров
		/// </summary>
		[MessagePackRuntimeCollectionItemType]
		public DeviceParametersGroup[] parameters
		{
			get
			{
				return parameterGroups;
			}
			set
			{
				parameterGroups = value;
			}
		}
		/// <summary>
		/// Список именованных параметров
		/// </summary>
		[MessagePackRuntimeCollectionItemType]
		public DeviceNamedParameter[] namedPrms
		{
			get
			{
				return namedParameters;
			}
			set
			{
				namedParameters = value;
			}
		}
		/// <summary>
		/// Свойства задания синхронизации с трассировкой
		/// </summary>
		public ConditionProps alineTrack
		{
			get
			{
				return alineTrackProps;
			}
			set
			{
				alineTrackProps = value;
			}
		}
		/// <summary>
		/// Регистрировать перемещение цели
		/// </summary>
		public ConditionProps registerMovement
		{
			get
			{
				return registerMovementProps;
			}
			set
			{
				registerMovementProps = value;
			}
		}
		/// <summary>
		/// Выделенный параметр
		/// </summary>
		public string selParameterName
		{
			get
			{
				return selectedParameterName;
			}
			set
			{
				selectedParameterName = value;
			}
		}
		/// <summary>
		/// Выделенная группа параметров
		/// </summary>
		public string selParameterList
		{
			get
			{
				return selectedParameterList;
			}
			set
			{
				selectedParameterList = value;
			}
		}
		/// <summary>
		/// Выведенная закладка Настройки
		/// </summary>
		public string settingsTabPage
		{
			get
			{
				return selectedSettingsTabPage;
			}
			set
			{
				selectedSettingsTabPage = value;
			}
		}
		/// <summary>
		/// Высота панели "Список параметров"
		/// </summary>
		public int prmsTreeHeight
		{
			get
			{
				return parametersTreeHeight;
			}
			set
			{
				parametersTreeHeight = value;
			}
		}
		/// <summary>
		/// Собранная библиотека, хранящаяся в строковом представлении (устаревшее, для обратной совместимости)
		/// </summary>
		[MessagePackIgnore]
		[ExcludeFromSerialization]
		[JsonIgnore]
		public string assembly
		{
			get
			{
				return string.Empty;
			}
			set
			{
				try { RawAssembly = Convert.FromBase64String(value); } catch (FormatException fe) { GlobalSettings.LogDebug("stringToAssembly: " + fe.Message); }
			}
		}
		/// <summary>
		/// Собранная библиотека, хранящаяся в сыром бинарном представлении
		/// </summary>
		[JsonIgnore]
		public byte[] RawAssembly
		{
			get
			{
				return rawAssemblyBytes;
			}
			set
			{
				rawAssemblyBytes = value;
			}
		}

		public int INTERNAL_VERSION_ID
		{
			get { return internalVersionId; }
			set { internalVersionId = value; }
		}
		#endregion
	}
}
