/*
 * Binds a module's display control to the caption settings inherited from MultiCaption. The
 * default caption is the control's text. The caption counts as empty only when the base caption is
 * empty and the control is not shown full screen, so a full-screen choice alone keeps the caption
 * from being dropped.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class ModuleCaption  : ZennoDor.MultiCaption
{
  public ZennoDor.UI.Classes.InstalledModule OwnerModule;

  public ModuleControl ModuleView;

  public Control HostControl;

  public Control PanelControl;

  public Component ComponentHolder;

  public int ModuleIndex;

  public ModuleCaption(ZennoDor.UI.Classes.InstalledModule installedModule, ModuleControl control,
      System.Windows.Forms.Control form, System.Windows.Forms.Control tree,
      int elementCount)
  {
    OwnerModule = installedModule;
    HostControl = form;
    PanelControl = tree;
    ModuleIndex = elementCount;
    ModuleView = control;
  }

  // the caption as the scheme stores it (StoreExtensions), with the panel's full-screen choice; none when empty
  public GarraTix.StorePanel GetStoreCaption() => IsEmpty ? null : new GarraTix.StorePanel
  {
    UseIndividualCaption = UseIndividualCaption, UseDefaultSubCaption = UseDefaultSubCaption,
    IndividualCaption = IndividualCaption ?? string.Empty, TranslateTable = TranslateTable?.Count > 0 ? TranslateTable : null,
    ShowInFullScreen = ModuleView.ShowInFullScreen
  };

  public override string DefaultCaption
  {
    get
    {
      return ModuleView.Text;
    }
  }

  public override bool IsEmpty
  {
    get
    {
      // If the base caption is empty but ShowInFullScreen is true, this returns false, so
      // GetStoreCaption still yields a StorePanel carrying just the full-screen flag.
      return base.IsEmpty && !ModuleView.ShowInFullScreen;
    }
  }
}
