#if ZENNODOR037 // namespaces of 037 modules in no part, used by 037's CustomGridView only
using ZennoDor.UI.Modules.ActivationTracking;
using ZennoDor.UI.Modules.StagesViewer;
#endif
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;

#if ZENNODOR037 // 036 holds CustomGridView: built from there
namespace ZennoDor.UI.Modules.TechControl.CustomGridControl
{
    public class CustomGridView : GridView
    {
        public static CustomGridView? Instance = null;

        public event EventHandler<EventArgs>? FilterItemChanged = null;

        private GarraTix.IZennoDor? _shell = null;
        
        public CustomGridView() : base()
        {
            Instance = this;
        }

        public CustomGridView(DevExpress.XtraGrid.GridControl ownerGrid) : base(ownerGrid)
        {
            Instance = this;
        }
        
        protected override DevExpress.XtraGrid.Controls.FindControl CreateFindPanel(object findPanelProperties)
        {
            var result = new CustomFindControl(this, findPanelProperties);
            if (_shell != null)
            {
                ((GarraTix.UI.IZennoDor)_shell).TranslateForm(result);
            }
            result.FilterItemChanged += FilterItemChanged;
            return result;
        }

        public NotificationFilter CurrentFilter
        {
            get
            {
                return (FindPanel as CustomFindControl)?.CurrentFilter ?? NotificationFilter.All;
            }
        }

        protected override string ViewName => "AutoGRAPH_NotificationGrid";

        public void TakeShell(GarraTix.IZennoDor shell)
        {
            _shell = shell;
        }
    }
}
#endif

class CustomGridViewRegistrator : GridInfoRegistrator
{
    public override BaseView CreateView(DevExpress.XtraGrid.GridControl gridControl)
    {
        return new ZennoDor.UI.Modules.TechControl.CustomGridControl.CustomGridView(gridControl);
    }

    public override string ViewName => "AutoGRAPH_NotificationGrid";
}
