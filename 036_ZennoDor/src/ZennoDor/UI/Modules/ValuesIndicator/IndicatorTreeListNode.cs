/*
 * Represents one row of a values-indicator tree, either a group or a value, with its format, unit,
 * error text and a Min–Max range. When Min is below Max, the constructor builds a leveled
 * progress-bar editor whose colors depend on the group name or on a negative Min. IsSame compares
 * nodes by identity and presentation fields, and Favorites applies only to value nodes.
 */
using System;
using System.Drawing;
using GarraTix;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
    internal sealed partial class IndicatorTreeListNode : CustomTreeListNode {
        // Field
        private object val;

        public Image[] images;
        public int[] imageHues;

        private readonly string format;
        private readonly string str_Error;
        private readonly string unit;

        /// <summary>
        /// Range of the value. Min &lt; Max turns on the progress-bar editor, and a negative Min,
        /// outside the temperature and fuel groups, picks the double-sided bar.
        /// </summary>
        public readonly double Min;
        public readonly double Max;

        private readonly IZennoDor _shellProvider;

        /// <summary>
        /// Null when Min is not below Max, for example Min = Max = 0, so callers need a fallback
        /// editor.
        /// </summary>
        public readonly DevExpress.XtraEditors.Repository.RepositoryItem CellEditItem;

        // Constructor
        public IndicatorTreeListNode(IZennoDor shellProvider, string groupName, string name, string alias, string groupDescription, string description, bool isGroup,
            string format, string unit, string str_Error, double min, double max, int ID, int ParentID)
                :
            base(groupName, name, alias, groupDescription, description, isGroup, ID, ParentID)
        {

            this._shellProvider = shellProvider;

            this.format = format;
            this.unit = unit;
            this.str_Error = str_Error;

            Min = min;
            Max = max;

            // Runs after Min and Max are assigned, since both this check and the editor factory
            // read them.
            if (CanShowAsProgressBar)
            {
                CellEditItem = CreateProgressBarRepositoryItem();
            }
        }
        /// <summary>
        /// создание прогресс-бара для работы в treeList.
        /// </summary>
        /// <returns></returns>
        private DevExpress.XtraEditors.Repository.RepositoryItem CreateProgressBarRepositoryItem() {
            // Branches are tried in order, so the group name wins over the range. For example, a
            // node in group "FuelTank2" with Min = -5 gets the fuel-level bar, not the
            // double-sided one.
            if (groupName == "Temperatures") {
                var repo1 = new RepositoryItemLeveledProgressBar();

                // Only the negative-Min branch copies Min and Max onto the bar. The other branches
                // keep just the fixed Maximum of 1000.
                repo1.Maximum = 1000;
                repo1.Name = "temperatureProgressBar";
                repo1.PercentView = false;
                repo1.ShowTitle = true;
                repo1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                repo1.Segments = new LeveledProgressBarSegment[] {
                    new LeveledProgressBarSegment(Color.Aqua, 3),
                    new LeveledProgressBarSegment(Color.LightGray, 3),
                    new LeveledProgressBarSegment(Color.OrangeRed, 3),
               };
                repo1.DoubleSided = false;
                return repo1;
            }
            else if (groupName == "FuelLevels" || (groupName != null && groupName.Contains("Tank"))) {
                var repo1 = new RepositoryItemLeveledProgressBar();

                repo1.Maximum = 1000;
                repo1.Name = "fuelLevelProgressBar";
                repo1.PercentView = false;
                repo1.ShowTitle = true;
                repo1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                repo1.Segments = new LeveledProgressBarSegment[] {
                    new LeveledProgressBarSegment(Color.OrangeRed, 1),
                    new LeveledProgressBarSegment(Color.Yellow, 3),
                    new LeveledProgressBarSegment(Color.FromArgb(0, 255, 0), 4),
               };
                repo1.DoubleSided = false;
                return repo1;
            }
            else if (Min < 0)
            {
                var repo2 = new RepositoryItemLeveledProgressBar();
                repo2.Maximum = 1000;
                repo2.Name = "verticalSpeedProgress";
                repo2.PercentView = false;
                repo2.ShowTitle = true;
                repo2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                repo2.Segments = new LeveledProgressBarSegment[] {
                    new LeveledProgressBarSegment(Color.FromArgb(0, 255 , 0), 2),
                    new LeveledProgressBarSegment(Color.Yellow, 2),
                    new LeveledProgressBarSegment(Color.OrangeRed, 1),
                };
                repo2.DoubleSided = true;
                // The casts truncate toward zero: Min = -2.7 and Max = 5.9 become -2 and 5.
                repo2.Min = (int)Min;
                repo2.Max = (int)Max;
                return repo2;
            }
            else
            {
                // Fallback for any other group with a Min of zero or more.
                var repo2 = new RepositoryItemLeveledProgressBar();
                repo2.Maximum = 1000;
                repo2.Name = "speedAndOtherProgressBar";
                repo2.PercentView = false;
                repo2.ShowTitle = true;
                repo2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                repo2.Segments = new LeveledProgressBarSegment[] {
                    new LeveledProgressBarSegment(Color.FromArgb(0, 255 , 0), 3),
                    new LeveledProgressBarSegment(Color.Yellow, 3),
                    new LeveledProgressBarSegment(Color.OrangeRed, 3),
                };
                repo2.DoubleSided = false;
                return repo2;
            }
        }

        public object Value { get { return val; } }
        /// <summary>
        /// False when Min equals or exceeds Max, and also when either is NaN.
        /// </summary>
        public bool CanShowAsProgressBar { get { return Min < Max; } }

        public string DisplayText { get; set; }
        // Public methods

        public override bool IsSame(CustomTreeListNode anotherNode)
        {
            // Returns false for null or for a node of another type.
            IndicatorTreeListNode an = anotherNode as IndicatorTreeListNode;
            if (an == null)  {
                return false;
            }
            // Current value, display text, error text, images and the favorites flag are not
            // compared, so two nodes that differ only in their readings count as the same. A NaN
            // Min or Max makes a node differ from every node, itself included.
            return
                groupName == an.groupName && 
                name == an.name && 
                isGroup == an.isGroup && 
                String.Compare(this.Description, an.Description) == 0 && 
                String.Compare(format, an.format) == 0 && 
                String.Compare(unit, an.unit) == 0 && 
                Min == an.Min && Max == an.Max && 
                this.ID == an.ID && ParentID == an.ParentID;
        }

        private bool _favorites;
        /// <summary>
        /// Group nodes always report null and ignore writes. For value nodes the flag starts false,
        /// and assigning null leaves it unchanged.
        /// </summary>
        public bool? Favorites {
            get {
                if (isGroup) {
                    return null;
                }
                return this._favorites;
            }
            set {
                if (isGroup) {
                    return;
                }
                if (value != null) {
                    this._favorites = value ?? false;
                }
            }
        }
    }
}
