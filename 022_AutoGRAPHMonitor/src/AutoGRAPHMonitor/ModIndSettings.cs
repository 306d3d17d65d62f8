using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Параметры настроек
	/// </summary>
	public class ModIndSettings : IAutoGRAPHSettings
	{
		/// <summary>
		/// A new array is built on each read, so callers cannot alter a shared copy.
		/// </summary>
		string[] IAutoGRAPHSettings.Descriptions { get { return new string[] { Consts.Prms.Rule_TypeComment }; } }

		/// <summary> Шаблонофременное значение для значения параметра в уведомление </summary>
		public string TemplateValue { get; set; }
		/// <summary> Шаблонофременное значение для статуса регистратора в уведомление </summary>
		public string TemplateStatus { get; set; }
		/// <summary> Шаблонофременное значение для статуса входного графического элемента в уведомление </summary>
		public string TemplateGFIn { get; set; }
		/// <summary> Шаблонофременное значение для статуса выходного графического элемента в уведомление </summary>
		public string TemplateGFOut { get; set; }

		/// <summary> Шаблонофременное значение для условия меньше уставки LessThan в уведомление </summary>
		[Obsolete]
		public string TemplateLessThan { get; set; }
		/// <summary> Шаблонофременное значение для условия больше уставки MoreThan в уведомление </summary>
		[Obsolete]
		public string TemplateMoreThan { get; set; }
		/// <summary> Шаблонофременное значение для условия равно уставки Equal в уведомление </summary>
		[Obsolete]
		public string TemplateEqual { get; set; }
		/// <summary> Шаблонофременное значение для условия не равно уставке NotEqual в уведомление </summary>
		[Obsolete]
		public string TemplateNonEqual { get; set; }
		/// <summary> Шаблонофременное значение для условия вхождения в диапазон Range в уведомление </summary>
		[Obsolete]
		public string TemplateRange { get; set; }
		/// <summary> Шаблонофременное значение для условия совпадения хотябы одного значения из списка List в уведомление </summary>
		[Obsolete] 
		public string TemplateList { get; set; }
		/// <summary> Получение шаблонного значения для уведомления </summary>
		/// <param name="rtype">Тип проверки</param>
		/// <returns>Новое значение</returns>
		public string GetTemplate(RuleType rtype)
		{
			// RuleType.List has no case and, like any unlisted type, yields an empty string rather
			// than null.
			switch (rtype)
			{
				// Each entry returns the property as stored, which may be null if it was never
				// set.
				case RuleType.Equal: return TemplateEqual;
				case RuleType.NotEqual: return TemplateNonEqual;
				case RuleType.LessThan: return TemplateLessThan;
				case RuleType.MoreThan: return TemplateMoreThan;
				case RuleType.Range: return TemplateRange;
			}
			return "";
		}

		/// <summary> Использовать свои значения SMTP </summary>
		public bool SMTPUseCustomServer { get; set; }

		/// <summary> Хост SMTP-сервера </summary>
		public string SMTPHost { get; set; }

		/// <summary> Порт SMTP-сервера </summary>
		public int SMTPPort { get; set; }

		/// <summary> Использовать SSL SMTP-сервера </summary>
		public bool SMTPSSL { get; set; }

		/// <summary> Логин SMTP-сервера </summary>
		public string SMTPLogin { get; set; }

		/// <summary> Пароль SMTP-сервера </summary>
		public string SMTPPassword { get; set; }

		/// <summary> Имя отправителя </summary>
		public string SMTPFrom { get; set; }

		/// <summary> Использовать X509 для APIGate </summary>
		public bool GateUseHTTPS { get; set; }

		/// <summary> Токен доступа к API шлюза </summary>
		public string GateToken { get; set; }

		/// <summary> Интенсивность цвета серого фона в процентах </summary>
		public int BGOpacity { get; set; }

		/// <summary>
		/// Данные поведения предупреждений
		/// </summary>
		public RuleBehavior[] Behaviors { get; set; }

		/// <summary>
		/// Отображать в деталях всех участников, для всех типов групп
		/// </summary>
		public bool ShowFullGroup { get; set; }

		/// <summary>
		/// Сохранять данные для статуса правил и предупреждений, что-бы хээндлер Analyze так часто не обращался к ним
		/// В случае false будет считывать данные из <see cref="IAutoGRAPHSettings"/>
		/// В случае true будет инициализировать их при старте
		/// </summary>
		public bool StoreInSchema { get; set; }

		/// <summary> Время отката </summary>
		public TimeSpan StepBack { get; set; }

		/// <summary> Длина окна для проверки результата проверки валидации </summary>
		public TimeSpan FinalCheckPeriod { get; set; }
		/// <summary> Автоматический запуск монитора (игнорирует галочку enabled) </summary>
		public bool AutoStart { get; set; }
		/// <summary> Создавать предупреждения для правил, если они не обработаны </summary>
		[Obsolete]
		public bool RaiseIncompleted { get; set; }
	}
}
