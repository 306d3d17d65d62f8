namespace ZennoDor.UI.Modules.ValuesIndicator {
    using global::System;
    using global::DevExpress.Accessibility;
    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Registrator;
    using global::DevExpress.XtraEditors.Repository;
    using global::DevExpress.XtraEditors.Drawing;
    using global::DevExpress.XtraEditors.ViewInfo;
    using global::DevExpress.Utils.Drawing;
    using global::System.Drawing;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Windows.Forms;
    using GarraTix;
    using GarraTix.UI;
    using ZennoDor.Modules.ValuesIndicator;
    using BrariNo;
    using BrariNo.SystemConfiguration;
    using DataLoader;

    /// <summary>
    /// Custom repository editor.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemLeveledProgressBar : RepositoryItemProgressBar {
        internal const String EditorName = "LeveledProgressBar";

        static RepositoryItemLeveledProgressBar() {
            RegisterCustomEdit();
        }

        private LeveledProgressBarSegment[] segments = new LeveledProgressBarSegment[] { new LeveledProgressBarSegment(Color.FromArgb(0,255,0), 3), new LeveledProgressBarSegment(Color.Yellow, 3), new LeveledProgressBarSegment(Color.OrangeRed, 3) };
        private int min=-10;
        private int max=10;
        private Boolean doubleSided=false;

        public LeveledProgressBarSegment[] Segments
        {
            get
            {
                return segments;
            }
            set
            {
                if (value != null)
                {
                    segments = value;
                }
            }
        }
        [DefaultValue(false)]
        public Boolean DoubleSided {
            get
            {
                return doubleSided;
            }
            set
            {
                doubleSided = value;
            }
        }
        [DefaultValue(-10)]
        public int Min
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
            }
        }
        [DefaultValue(10)]
        public int Max
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
            }
        }

        public RepositoryItemLeveledProgressBar() : base() {
        }

        /// <summary>
        /// Registers this edit (EditorView & EditViewInfoPainter)
        /// </summary>
        public static void RegisterCustomEdit() {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(nameof(LeveledProgressBar),
                typeof(LeveledProgressBar), typeof(RepositoryItemLeveledProgressBar),
                typeof(ProgressBarViewInfo), new LeveledProgressBarPainter(), true, null, typeof(ProgressBarAccessible)));
        }
        /// <summary>
        /// RepositoryItemLeveledProgressBar clones itself in a run-time, when a corresponding control's edit is
        /// about to be activated. This functionality allows a consumer to use multiple trackbars with different settings within a
        /// single editor repository. To clone member values from the repository to the new RepositoryItemLeveledProgressBar
        /// instance, it's required to override the Assign method
        /// </summary>
        /// <param name="item"></param>
        public override void Assign(RepositoryItem item) {
            base.Assign(item);
            RepositoryItemLeveledProgressBar source = item as RepositoryItemLeveledProgressBar;
            if(source == null) return;
            Segments = source.Segments;
            Max = source.Max;
            DoubleSided = source.DoubleSided;
            Min = source.Min;
        }

        /// <summary>
        /// Override this property and return a unique name to correctly save and load layouts
        /// </summary>
        public override string EditorTypeName { get { return RepositoryItemLeveledProgressBar.EditorName; } }
    }

    /// <summary>
    /// Custom edit based on a standard ProgressBarControl
    /// </summary>
    public class LeveledProgressBar : ProgressBarControl {
        static LeveledProgressBar() {
            RepositoryItemLeveledProgressBar.RegisterCustomEdit();
        }

        public LeveledProgressBar() : base() {
        }

        public override string EditorTypeName { get { return RepositoryItemLeveledProgressBar.EditorName; } }

        /// <summary>
        /// Gets the properties. So we can find our custom properties in the visual source template.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemLeveledProgressBar Properties { get { return base.Properties as RepositoryItemLeveledProgressBar; } }
    }

    /// <summary>
    /// The painter class - performs custom drawing
    /// </summary>
    public partial class LeveledProgressBarPainter : ProgressBarPainter {
        const Single BorderOffset = 1.0f;

        protected override void DrawContent(ControlGraphicsInfoArgs info) {
            ProgressBarBaseViewInfo vi = (ProgressBarBaseViewInfo)info.ViewInfo;
            RepositoryItemLeveledProgressBar item = (RepositoryItemLeveledProgressBar)vi.Item;
            Int32 wholeSum = item.Segments.Sum(s=>s.Count);
            Rectangle r = vi.ProgressBounds;
            if (vi.ProgressBounds.X - vi.Bounds.X > 1)
            {
                r = new Rectangle(r.X, r.Y + 1, r.Width, r.Height - 2);
            }
            else
            {
                r = new Rectangle(r.X + 1, r.Y + 1, r.Width - 1, r.Height - 2);
            }
            info.ViewInfo.BeginPaint();
            if (item.DoubleSided)
            {
                DrawDoubleSided(info, r, wholeSum, item, vi.ProgressInfo.Percent);
            }
            else
            {
                DrawSegmented(info, r, wholeSum, item, vi.ProgressInfo.Percent);
            }
            DrawString(info, TextOrientation.Horizontal);
            info.ViewInfo.EndPaint();
        }
    }
}
#pragma warning restore CS8602
