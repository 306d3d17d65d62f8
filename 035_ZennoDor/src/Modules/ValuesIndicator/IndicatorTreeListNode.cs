/*
 * A tree-list node for one indicator with a display format, unit and Min..Max range. When the
 * range is non-empty, the constructor picks a leveled progress-bar editor for the cell from the
 * group name or the sign of Min. IsSame compares the node's descriptive fields, not its current
 * value. Favorites applies only to non-group nodes.
 */
using System.Drawing;
using GarraTix;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;

namespace ZennoDor.Modules.ValuesIndicator
{
	internal sealed class IndicatorTreeListNode : CustomTreeListNode
	{
		private readonly string format;

		private readonly string unit;

		public readonly double Max;

		public readonly double Min;

		private readonly string str_Error;

		private object val;

		public Image[] images;

		public int[] imageHues;

		public readonly RepositoryItem CellEditItem;

		private bool _favorites;

		public IndicatorTreeListNode(string groupName, string name, string alias, string groupDescription, string description, bool isGroup, string format, string unit, string str_Error, double min, double max, int ID, int ParentID) : base(groupName, name, alias, groupDescription, description, isGroup, ID, ParentID)
		{
			this.format = format;
			this.unit = unit;
			this.str_Error = str_Error;
			Min = min;
			Max = max;
			// When Min >= Max (or either is NaN), CellEditItem stays null and the cell has no
			// progress-bar editor.
			if (CanShowAsProgressBar)
			{
				CellEditItem = CreateProgressBarRepositoryItem();
			}
		}

		public string DisplayText { get; set; }

		public bool CanShowAsProgressBar
		{
			get
			{
				return Min < Max;
			}
		}

		/// <summary>
		/// Group name is checked before range: a "Tyre" node with Min &lt; 0 still gets the Tyre
		/// bar. A null groupName falls through to the Min test.
		/// </summary>
		private RepositoryItem CreateProgressBarRepositoryItem()
		{
			if (groupName != null)
			{
				if (groupName == "Tyre")
				{
					RepositoryItemLeveledProgressBar repositoryItemLeveledProgressBar = new RepositoryItemLeveledProgressBar();
					repositoryItemLeveledProgressBar.Maximum = 1000;
					repositoryItemLeveledProgressBar.Name = "TyreProgressBar";
					repositoryItemLeveledProgressBar.ShowTitle = false;
					repositoryItemLeveledProgressBar.PercentView = true;
					repositoryItemLeveledProgressBar.BorderStyle = BorderStyles.Simple;
					repositoryItemLeveledProgressBar.Segments = new LeveledProgressBarSegment[]
					{
						new LeveledProgressBarSegment(Color.Lime, 3u),
						new LeveledProgressBarSegment(Color.Orange, 3u),
						new LeveledProgressBarSegment(Color.Red, 3u)
					};
					repositoryItemLeveledProgressBar.ShowOffset = false;
					return repositoryItemLeveledProgressBar;
				}
				// StartsWith also matches names such as "Brake_Pneu2", whereas "Brake_Hyd" must
				// match exactly.
				if (groupName == "Brake_Hyd" || groupName.StartsWith("Brake_Pneu"))
				{
					RepositoryItemLeveledProgressBar repositoryItemLeveledProgressBar = new RepositoryItemLeveledProgressBar();
					repositoryItemLeveledProgressBar.Maximum = 1000;
					repositoryItemLeveledProgressBar.Name = "BrakeProgressBar";
					repositoryItemLeveledProgressBar.ShowTitle = false;
					repositoryItemLeveledProgressBar.PercentView = true;
					repositoryItemLeveledProgressBar.BorderStyle = BorderStyles.Simple;
					repositoryItemLeveledProgressBar.Segments = new LeveledProgressBarSegment[]
					{
						new LeveledProgressBarSegment(Color.Red, 1u),
						new LeveledProgressBarSegment(Color.Silver, 3u),
						new LeveledProgressBarSegment(Color.FromArgb(0, 255, 0), 4u)
					};
					repositoryItemLeveledProgressBar.ShowOffset = false;
					return repositoryItemLeveledProgressBar;
				}
			}
			// Only this branch uses the indicator's own range. The first Maximum of 1000 is
			// overwritten below. The casts truncate toward zero, e.g. Min -12.5, Max 12.5 gives
			// Minimum -12 and Maximum 12.
			if (Min < 0.0)
			{
				RepositoryItemLeveledProgressBar repositoryItemLeveledProgressBar = new RepositoryItemLeveledProgressBar();
				repositoryItemLeveledProgressBar.Maximum = 1000;
				repositoryItemLeveledProgressBar.Name = "OffsetProgressBar";
				repositoryItemLeveledProgressBar.ShowTitle = false;
				repositoryItemLeveledProgressBar.PercentView = true;
				repositoryItemLeveledProgressBar.BorderStyle = BorderStyles.Simple;
				repositoryItemLeveledProgressBar.Segments = new LeveledProgressBarSegment[]
				{
					new LeveledProgressBarSegment(Color.FromArgb(0, 255, 0), 2u),
					new LeveledProgressBarSegment(Color.Silver, 2u),
					new LeveledProgressBarSegment(Color.Red, 1u)
				};
				repositoryItemLeveledProgressBar.ShowOffset = true;
				repositoryItemLeveledProgressBar.Minimum = (int)Min;
				repositoryItemLeveledProgressBar.Maximum = (int)Max;
				return repositoryItemLeveledProgressBar;
			}
			// Fallback for non-negative ranges: a fixed Maximum of 1000 with three segments of
			// weight 3 each.
			RepositoryItemLeveledProgressBar repositoryItemLeveledProgressBar2 = new RepositoryItemLeveledProgressBar();
			repositoryItemLeveledProgressBar2.Maximum = 1000;
			repositoryItemLeveledProgressBar2.Name = "DefaultProgressBar";
			repositoryItemLeveledProgressBar2.ShowTitle = false;
			repositoryItemLeveledProgressBar2.PercentView = true;
			repositoryItemLeveledProgressBar2.BorderStyle = BorderStyles.Simple;
			repositoryItemLeveledProgressBar2.Segments = new LeveledProgressBarSegment[]
			{
				new LeveledProgressBarSegment(Color.FromArgb(0, 255, 0), 3u),
				new LeveledProgressBarSegment(Color.Silver, 3u),
				new LeveledProgressBarSegment(Color.Red, 3u)
			};
			repositoryItemLeveledProgressBar2.ShowOffset = false;
			return repositoryItemLeveledProgressBar2;
		}

		public object Value
		{
			get
			{
				return val;
			}
		}

		/// <summary>
		/// Returns false for null or non-indicator nodes. Min and Max are compared with exact
		/// double equality. val, DisplayText, images and the favorite flag are not part of the
		/// match.
		/// </summary>
		public override bool IsSame(CustomTreeListNode anotherNode)
		{
			IndicatorTreeListNode indicatorTreeListNode = anotherNode as IndicatorTreeListNode;
			return indicatorTreeListNode != null && (groupName == indicatorTreeListNode.groupName && name == indicatorTreeListNode.name) && isGroup == indicatorTreeListNode.isGroup && (VarAlias == indicatorTreeListNode.VarAlias && format == indicatorTreeListNode.format) && (unit == indicatorTreeListNode.unit && Min == indicatorTreeListNode.Min) && Max == indicatorTreeListNode.Max && (AxleNumber == indicatorTreeListNode.AxleNumber && Channel == indicatorTreeListNode.Channel);
		}

		/// <summary>
		/// Group nodes always report null and ignore writes. Assigning null to a non-group node
		/// leaves its flag unchanged.
		/// </summary>
		public bool? Favorites
		{
			get	
			{
				if (isGroup)
				{
					return default(bool?);
				}
				return new bool?(_favorites);
			}
			set	
			{
				if (isGroup)
				{
					return;
				}
				if (value != null)
				{
					_favorites = value.Value;
				}
			}
		}
	}
}
