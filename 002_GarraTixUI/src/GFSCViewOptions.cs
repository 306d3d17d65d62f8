/*
 * Expandable property-grid options object that keeps nine on/off display settings as bits of one
 * SCViewOptionsFlags value. Each bool property reads its bit with HasFlag and its setter sets or
 * clears only that bit, leaving the others unchanged. DefaultValue attributes only tell the
 * designer which values to treat as default; the actual starting values come from the field
 * initializer.
 */
using System.ComponentModel;

namespace GarraTix.UI
{
	/// <summary>
	/// Lets a PropertyGrid show these options as a nested, expandable node under the owning
	/// property.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GFSCViewOptions
	{
		/// <summary>
		/// Starts with only Root and CheckBoxes set, which matches the true DefaultValue on those
		/// two properties and false on the rest. Being protected, subclasses can change bits
		/// directly without going through the setters.
		/// </summary>
		protected SCViewOptionsFlags flags = SCViewOptionsFlags.Root | SCViewOptionsFlags.CheckBoxes;

		[Description("Показывать корневой узел")]
		[Browsable(true)]
		[DefaultValue(true)]
		/// <summary>
		/// Показывать корневой узел
		/// </summary>
		public bool Root 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Root); }
			set 
			{
				// For example, setting Root to false on the initial flags leaves only CheckBoxes
				// set.
				if(value)
					this.flags |= SCViewOptionsFlags.Root;
				else
					this.flags &= ~SCViewOptionsFlags.Root;
			}
		}
		[Description("Показывать чек боксы")]
		[Browsable(true)]
		[DefaultValue(true)]
		/// <summary>
		/// Показывать чек боксы
		/// </summary>
		public bool CheckBoxes 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.CheckBoxes); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.CheckBoxes;
				else
					this.flags &= ~SCViewOptionsFlags.CheckBoxes;
			}
		}
		[Description("Показывать столбец рег. номера")]
		[Browsable(true)]
		[DefaultValue(false)]
		/// <summary>
		/// Показывать столбец рег. номера
		/// </summary>
		public bool Number 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Number); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.Number;
				else
					this.flags &= ~SCViewOptionsFlags.Number;
			}
		}
		[Description("Показывать столбец идентификатора")]
		[Browsable(true)]
		[DefaultValue(false)]
		/// <summary>
		/// Показывать столбец идентификатора
		/// </summary>
		public bool Identifier 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Identifier); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.Identifier;
				else
					this.flags &= ~SCViewOptionsFlags.Identifier;
			}
		}
		[Description("Показывать столбец площадь")]
		[Browsable(true)]
		[DefaultValue(false)]
		/// <summary>
		/// Показывать столбец площадь
		/// </summary>
		public bool Square 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Square); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.Square;
				else
					this.flags &= ~SCViewOptionsFlags.Square;
			}
		}
		[Description("Показывать столбец периметр")]
		[Browsable(true)]
		[DefaultValue(false)]
		/// <summary>
		/// Показывать столбец периметр
		/// </summary>
		public bool Perimeter 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.Perimeter); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.Perimeter;
				else
					this.flags &= ~SCViewOptionsFlags.Perimeter;
			}
		}
		[Description("Автовысота для заголовков")]
		[Browsable(true)]
		[DefaultValue(false)]
		/// <summary>
		/// Автовысота для заголовков
		/// </summary>
		public bool AutoheightHeaders 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.AutoheightHeaders); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.AutoheightHeaders;
				else
					this.flags &= ~SCViewOptionsFlags.AutoheightHeaders;
			}
		}
		[Description("Актуальность данных")]
		[Browsable(true)]
		[DefaultValue(false)]
		/// <summary>
		/// Актуальность данных
		/// </summary>
		public bool DataActuality 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.DataActuality); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.DataActuality;
				else
					this.flags &= ~SCViewOptionsFlags.DataActuality;
			}
		}
		[Description("Актуальность координат")]
		[Browsable(true)]
		[DefaultValue(false)]
		/// <summary>
		/// Актуальность координат
		/// </summary>
		public bool CoordsActuality 
		{
			get { return flags.HasFlag(SCViewOptionsFlags.CoordsActuality); }
			set 
			{
				if(value)
					this.flags |= SCViewOptionsFlags.CoordsActuality;
				else
					this.flags &= ~SCViewOptionsFlags.CoordsActuality;
			}
		}

		/// <summary>
		/// Shows the flags value as text, which is what the property grid displays on the collapsed
		/// node.
		/// </summary>
		public override string ToString() => flags.ToString();
	}
}
