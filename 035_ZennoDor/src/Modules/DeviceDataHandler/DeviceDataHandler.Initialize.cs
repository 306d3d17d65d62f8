/*
 * Sets up the device-data module and tells the host which settings pages it offers. Initialize
 * keeps the shell provider, fills exprDesc with a description for each named expression or
 * condition, and builds MapOperation from a map adapter resolved in the container's current scope.
 * GetSettingsObject picks a fresh array of settings objects from the requested settings type and
 * element type, and returns null for any pair it does not handle.
 */
using System;
using GarraTix;
using System.Security.Cryptography.X509Certificates;
using System.Reflection.Metadata;
using DryIoc;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.ComponentModel;
using System.ComponentModel.Design;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Initializes the module and fills the expression descriptions
        /// Инициализация модуля и заполнение описаний выражений
        /// </summary>
        /// <param name="shellProvider"></param>
        public virtual void Initialize(IZennoDor shellProvider)
        {
            // The provider is stored first so the rest of the module can reach the host once
            // Initialize returns.
            this.shellProvider = shellProvider;

			// Each of the 25 entries pairs a literal expression name with its str_ description, so
			// a lookup by name such as "ResetCondition1" yields the matching text.
			exprDesc.Add("Expression", str_Expression);
			exprDesc.Add("WeightExpression", str_WeightExpression);
			exprDesc.Add("AccumulationCondition1", str_AccumulationCondition1);
			exprDesc.Add("AccumulationCondition2", str_AccumulationCondition2);
			exprDesc.Add("CalculationCondition1", str_CalculationCondition1);
			exprDesc.Add("CalculationCondition2", str_CalculationCondition2);
			exprDesc.Add("DivisorExpression", str_DivisorExpression);
			exprDesc.Add("ResetCondition1", str_ResetCondition1);
			exprDesc.Add("ResetCondition2", str_ResetCondition2);
			exprDesc.Add("CorrectValueCondition", str_CorrectValueCondition);
			exprDesc.Add("LMinimalValueExpression", str_LMinimalValueExpression);
			exprDesc.Add("LMaximalValueExpression", str_LMaximalValueExpression);
			exprDesc.Add("ZeroizeCondition", str_ZeroizeCondition);
			exprDesc.Add("DetectConditionRaising", str_DetectConditionRaising);
			exprDesc.Add("Criterion1ConditionRaising", str_Criterion1ConditionRaising);
			exprDesc.Add("Cr1DivisorExpressionRaising", str_Cr1DivisorExpressionRaising);
			exprDesc.Add("Cr1LimitExpressionRaising", str_Cr1LimitExpressionRaising);
			exprDesc.Add("Cr2DivisorExpressionRaising", str_Cr2DivisorExpressionRaising);
			exprDesc.Add("Cr2LimitExpressionRaising", str_Cr2LimitExpressionRaising);
			exprDesc.Add("DetectConditionLowering", str_DetectConditionLowering);
			exprDesc.Add("Criterion1ConditionLowering", str_Criterion1ConditionLowering);
			exprDesc.Add("Cr1DivisorExpressionLowering", str_Cr1DivisorExpressionLowering);
			exprDesc.Add("Cr1LimitExpressionLowering", str_Cr1LimitExpressionLowering);
			exprDesc.Add("Cr2DivisorExpressionLowering", str_Cr2DivisorExpressionLowering);
			exprDesc.Add("Cr2LimitExpressionLowering", str_Cr2LimitExpressionLowering);

            // The IMapAdapter is resolved from the container scoped to its current scope, and
            // MapOperation is created around it, so map work is bound to whatever scope is current
            // when Initialize runs.
            MapOperation = new(DryIoc.Resolver.Resolve<IMapAdapter>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)));
        }
        

        
		// IAutoGRAPHModule implementation

		/// <summary>
		/// Recommended class
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
		{
			// No type ever gets a recommended class; callers always receive null.
			return null;
		}

		/// <summary>
		/// Get settings objects for this module
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType elmType)
		{
			// Every branch returns new instances, so each call yields separate settings objects
			// and no array is shared between callers.
			switch (type)
			{
				case SettingsType.Slot:
					return new IAutoGRAPHSettings[] { new ViewSettings() };
				// Processing has no case body of its own and falls through, so it yields the same
				// sets as CommonSettings.
				case SettingsType.Processing:
				// the host asks a node's group settings as CommonSettings/IndividualSettings (035 fillSettingsLists)
				case SettingsType.CommonSettings:
					// Within these two types, Device, Group, Implement and Task each get their own
					// set. Any other element type gets null.
					switch (elmType)
					{
						case ElementType.Device:
							return new IAutoGRAPHSettings[] { new CalcPrmsSettings(), new OnlineCalcSettings(), new RoutesSettings(), new CorrByPrmsSettings(), new TasksSettings(), new TemplatesSettings() };
						case ElementType.Group:
							return new IAutoGRAPHSettings[] { new GFFixingSettings(), new GFSpeedCtrlSettings(), new GFPropsSettings(), new GFStyleSettings() };
						case ElementType.Implement:
							return new IAutoGRAPHSettings[] { new ImplTypeSettings(), new ImplSpeedCtrlSettings() };
						case ElementType.Task:
							return new IAutoGRAPHSettings[] { new TasksBeginningSettings(), new TasksEndingSettings(), new TasksViolationSettingsGrpCom() };
						default:
							return null;
					}
				// Track and IndividualSettings share one branch.
				case SettingsType.Track:
				case SettingsType.IndividualSettings:
					// Only Device gets the filter/correction and track-colouring pages. For
					// example, Track with Group returns null.
					if (elmType == ElementType.Device)
						return new IAutoGRAPHSettings[] { new FltrCorrSettings(), new TrackColoringSettings() };
					return null;
				// Implement has no case here, so Common with Implement returns null even though
				// Processing with Implement returns two pages.
				case SettingsType.Common:
					switch (elmType)
					{
						case ElementType.AInter:
							return new IAutoGRAPHSettings[] { new ModComSettings() };
						case ElementType.Device:
							return new IAutoGRAPHSettings[] { new ElmDevComSettings() };
						case ElementType.Group:
							return new IAutoGRAPHSettings[] { new GFIndSettings(), new GFIndSettingsAppearance() };
						case ElementType.Task:
							return new IAutoGRAPHSettings[] { new TasksStepsSettings() };
						default:
							return null;
					}
				// Any settings type not listed above yields null, whatever the element type.
				default:
					return null;
			}
		}

	}
}
