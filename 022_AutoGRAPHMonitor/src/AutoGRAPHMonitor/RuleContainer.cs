using System;
using GarraTix;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Класс хранения правил и состояний их выполнения
	/// </summary>
	public sealed class RuleContainer
	{
		/// <summary>
		/// Rule is mutated by the constructor (Value1, Value2, comparers), so a RuleSetting shared
		/// between containers sees those changes.
		/// </summary>
		public readonly RuleSetting		Rule;
		public readonly RuleBehavior	Behavior;

		/// <summary> Статус правила </summary>
		private bool state = false;
		public bool State
		{
			get { return state; }
			// No side effects on assignment; callers may set it freely.
			set {
				state = value;
			}
		}
		/// <summary> Параметры первого сравнения для компаратора condition </summary>
		public System.Collections.Generic.Dictionary<int, RuleContainerSwitchStatus> SwitchStatuses;
		/// <summary> Параметры первого сравнения для валидатора </summary>
		public System.Collections.Generic.Dictionary<int, RuleContainerSwitchStatus> ValidatorSwitchStatuses;
		/// <summary> Общие данные прибора </summary>
		public readonly IZennoDor shellProvider;

		/// <summary>
		/// Конструктор хранителя правила
		/// </summary>
		/// <param name="rule">Параметры правила</param>
		/// <param name="shellProvider">Интерфейс к общим данным прибора</param>
		/// <param name="parm">Параметр для привязки (если есть)</param>
		/// <param name="behaviors">Поведение жанных предупреждения по ID</param>
		public RuleContainer(RuleSetting rule, IZennoDor shellProvider, DevPrmInfo parm, RuleBehavior[] behaviors)
		{
			this.Rule = rule;
			// определить данные поведения предупреждения в зависимости от его типа
			this.Behavior = (behaviors != null && rule.Severity < behaviors.Length) ? behaviors[rule.Severity] : new RuleBehavior();
			this.shellProvider = shellProvider;


			// Comparers are picked from the setpoint's runtime type, so this must run after the
			// conversion above; a null Value1 leaves both comparers unassigned.
			if (rule.Value1 != null)
			{
				// приведение для того, что-бы не использовать конвертирование каждый раз при обработке данных
				if (parm != null)
				{
					// The decimal setpoint is converted once to int or double to match the
					// parameter's return type, so per-sample comparisons avoid conversion. Without
					// a bound parameter the decimal is kept.
					if (rule.Value1 is decimal)
						rule.Value1 = (parm.returnType == ReturnType.Integer) ? Convert.ToInt32(rule.Value1) : Convert.ToDouble(rule.Value1);
				}

				// присвоение соответствующей обработок данных
				(rule.comparerIn, rule.comparerOut) = RuleSettingComparers.GetComparers((RuleType)rule.Condition, rule.Value1.GetType());
			}

			// Value2 gets the same int/double conversion as Value1, but no comparer is built from
			// it here.
			if (parm != null)
				if (rule.Value2 is decimal)
					rule.Value2 = (parm.returnType == ReturnType.Integer) ? Convert.ToInt32(rule.Value2) : Convert.ToDouble(rule.Value2);
		}

		/// <summary>
		/// Обновление данных поведения
		/// </summary>
		/// <param name="behaviors">Данные поведения</param>
		public void UpdateBehaviors(RuleBehavior[] behaviors)
		{
			// для того, что-бы не было ошибки если данные изменили в конфигурации монитора, а не в ПС
			if (Rule.Severity >= behaviors.Length)
				return;
			// ссылака на правило (для сокращения по длине)
			RuleBehavior s = behaviors[Rule.Severity];
			// задержка отображения
			Behavior.ShowDelay		= s.ShowDelay;
			// фоновый цвет для бита
			Behavior.Background		= s.Background;
			// файл звука для бита
			Behavior.SoundFile		= s.SoundFile;
			// подкрашивать ли вкладку
			Behavior.BlinkTray		= s.BlinkTray;
		}

		/// <summary>
		/// Получение валидатора для проверки параметров
		/// </summary>
		/// <param name="parms">Все параметры</param>
		/// <returns>Делегат проверки данных</returns>
		public ValidatorDelegate GetValidatorByParam(DevPrmsGroupInfo[] parms)
		{
			if (Rule.ValidatorParam != null && Rule.ValidatorParam.Enabled && Rule.ValidatorParam.comparer != null)
			{
				// The validator parameter is matched by name first, then by alias; if neither
				// matches, the check passes every sample.
				var parm = Extenders.GetByName(parms, Rule.ValidatorParam.Parameter);
				if (parm == null)
					parm = Extenders.GetByAlias(parms, Rule.ValidatorParam.Parameter);
				if (parm != null)
				{
					var rule = Rule.ValidatorParam;
					var vParams = new ValidatorParams(parm, ValidatorSwitchStatuses);
					// parm, rule and vParams are captured once, so a later change to
					// ValidatorSwitchStatuses' reference is not seen by this delegate.
					return (GarraTix.DataArrays s, int t) => rule.comparer(s.tabular[parm.creationIndex].GetValue(t), rule.Value, vParams);
				}
			}
			// Disabled, missing or comparer-less validators return an always-true delegate so
			// callers never get null.
			return (GarraTix.DataArrays s, int t) => true;
		}

		/// <summary>
		/// Получение валидатора для проверки скорости
		/// </summary>
		/// <param name="parms">Все параметры</param>
		/// <param name="isFinal">Проверка для финальной проверки</param>
		/// <returns>Делегат проверки данных</returns>
		public ValidatorDelegate GetValidatorBySpeed(DevPrmsGroupInfo[] parms, bool isFinal)
		{
			// In final-check mode speed is never filtered.
			if (!isFinal)
			{
				if (Rule.ValidatorSpeed != null && Rule.ValidatorSpeed.Enabled)
				{
					var parm = Extenders.GetByName(parms, Consts._kTimeMS);
					if (parm != null)
					{
						var rule = Rule.ValidatorSpeed;
						return (GarraTix.DataArrays s, int t) =>
						{
							// The unboxing cast requires the column to hold a boxed double; any
							// other boxed type throws InvalidCastException.
							double v = (double)s.tabular[parm.creationIndex].GetValue(t);
							// Half-open range: a value equal to From passes, one equal to To
							// fails, e.g. From 10, To 60 accepts 10 and 59.9 but not 60.
							return (rule.From <= v && v < rule.To);
						};
					}
				}
				return (GarraTix.DataArrays s, int t) => true;
			}
			else
			{
				return (GarraTix.DataArrays s, int t) => true;
			}
		}

		public override string ToString()
		{
			return Rule.ToString();
		}
	}
}
