/*
 * Holds the small helper types that ConstructorForm passes to LINQ queries and to background
 * steps. Each helper captures one value, such as a target module, an expected class, a property
 * link or a type, and offers predicates that test a candidate against it. Modules are matched with
 * ==, classes by their ModuleInfo, and types with Type.IsAssignableFrom. A few helpers also do
 * work on shared state through an owner reference to the form. They collect linked modules, write
 * the checked wizard links into modules, swap a module with its neighbour in the grid, or delete a
 * module from the constructor and the main window's maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#nullable disable
namespace ZennoDor.UI;

public partial class ConstructorForm : XtraForm
{
  /// <summary>
  /// Sort key that orders by Rank and then by Index. For example, (Index 3, Rank 1) against (Index
  /// 1, Rank 1) gives a Rank difference of 0, then 3 - 1 = 2, so the first sorts after the second.
  /// Any object that is not a ModuleEntry compares as 1.
  /// </summary>
  private class ModuleEntry : IComparable
  {
    public int Index;
    public int Rank;
    public string Text;

    public ModuleEntry(int _i1, int _i2, string _s)
    {
      this.Index = _i1;
      this.Rank = _i2;
      this.Text = _s;
    }

    public int CompareTo(object o)
    {
      if (!(o is ConstructorForm.ModuleEntry entry))
        return 1;
      int val1 = this.Rank - entry.Rank;
      if (val1 == 0)
        val1 = this.Index - entry.Index;
      return val1;
    }
  }

  /// <summary>
  /// True when the module's name equals the current-row module name stored in ConstructorSettings.
  /// </summary>
  private bool IsCurrentRowModule(InstalledModule e) => e.Name == this.ConstructorSettings.CurrentRowModuleName;

  /// <summary>
  /// Needs selectedModule to be set. It is true when e is the selected module's class type, one of
  /// its base types or an interface it implements.
  /// </summary>
  private bool IsModuleTypeAssignable(Type e) => e.IsAssignableFrom(this.selectedModule.ModuleInfo.Type);

  /// <summary>
  /// With no selection the store is left unchanged. Otherwise the store gets the selected module's
  /// class type name and its module name.
  /// </summary>
  private void CopySelectionTo(OptionsFormStore e)
  {
    if (this.selectedModule == null)
      return;
    e.selectedClassName = this.selectedModule.ModuleInfo.TypeName;
    e.selectedModuleName = this.selectedModule.Name;
  }

  /// <summary>
  /// Instance is the shared object whose methods act as predicates. The static delegate fields can
  /// hold those predicates so they can be passed to queries.
  /// </summary>
  [Serializable]
  private sealed class FilterCache
  {
    public static readonly ConstructorForm.FilterCache Instance = new ConstructorForm.FilterCache();
    public static Func<ModuleClassInfo, bool> VisibleClassFilter;
    public static Func<ModuleClassInfo, bool> VisibleClassFilterAlt;
    public static Func<InstalledModule, bool> ParentModuleFilter;
    public static Func<InstalledModule, bool> ParentModuleFilterAlt;
    public static Func<InstalledModule, bool> ParentModuleFilterSecond;
    public static Func<InstalledModule, bool> ParentModuleFilterThird;
    public static Func<ModuleCaption, bool> ModuleNodeFilter;

    internal bool IsVisibleClass(ModuleClassInfo e)
    {
      // A class counts as visible only when its moduleType is the enum's default value and its
      // attribute is not marked Hidden.
      return e.moduleType == default(ModuleType) && !e.Attribute.Hidden;
    }

    internal bool IsShownClass(ModuleClassInfo e)
    {
      return e.moduleType == default(ModuleType) && !e.Attribute.Hidden;
    }

    /// <summary>
    /// Null-tolerant: a null module gives false instead of throwing. A module with no parent, such
    /// as a root module, also gives false.
    /// </summary>
    internal bool HasParentModule(InstalledModule e) => e != null && e.parentModule != null;

    internal bool HasParentModuleCheck(InstalledModule e) => e != null && e.parentModule != null;

    internal bool HasParentModuleFlag(InstalledModule e) => e != null && e.parentModule != null;

    internal bool HasParentModuleState(InstalledModule e) => e != null && e.parentModule != null;

    internal bool IsNotNullNode(ModuleCaption e) => e != null;
  }

  /// <summary>
  /// Captures one target module. Every MatchesTarget method runs the same == test against it, and
  /// the Filter fields can hold delegates to those methods.
  /// </summary>
  private sealed class LinkContext
  {
    public InstalledModule targetModule;
    public Func<InstalledModule, bool> FilterOne;
    public Func<InstalledModule, bool> FilterTwo;
    public Func<InstalledModule, bool> FilterThree;
    public Func<InstalledModule, bool> FilterFour;

    internal bool MatchesTarget1(InstalledModule e) => e == this.targetModule;

    internal bool MatchesTarget2(InstalledModule e) => e == this.targetModule;

    internal bool MatchesTarget3(InstalledModule e) => e == this.targetModule;

    internal bool MatchesTarget4(InstalledModule e) => e == this.targetModule;

    internal bool MatchesTarget5(InstalledModule e) => e == this.targetModule;

    internal bool MatchesTarget6(InstalledModule e) => e == this.targetModule;

    internal bool MatchesTarget7(InstalledModule e) => e == this.targetModule;

    internal bool MatchesTarget8(InstalledModule e) => e == this.targetModule;
  }

  /// <summary>
  /// Holds the module that forward-link queries look for. Both methods run the same == test against
  /// it.
  /// </summary>
  private sealed class ForwardLinkScope
  {
    public InstalledModule TargetModule;

    internal bool MatchesTargetModule1(InstalledModule e) => e == this.TargetModule;

    internal bool MatchesTargetModule2(InstalledModule e) => e == this.TargetModule;
  }

  /// <summary>
  /// Holds the module that backward-link queries expect. Both methods run the same == test against
  /// it.
  /// </summary>
  private sealed class BackwardLinkScope
  {
    public InstalledModule ExpectedModule;

    internal bool MatchesExpectedModule1(InstalledModule e) => e == this.ExpectedModule;

    internal bool MatchesExpectedModule2(InstalledModule e) => e == this.ExpectedModule;
  }

  private sealed class ExpectedClassContext
  {
    public ModuleClassInfo ExpectedClass;

    /// <summary>
    /// Matches any module whose class info is the captured class, whichever instance the module is.
    /// </summary>
    internal bool MatchesClass(InstalledModule e) => e.ModuleInfo == this.ExpectedClass;
  }

  private sealed class CellEditState
  {
    public InstalledModule module;
    public string newName;

    /// <summary>
    /// The module field must be set before this call, or it throws NullReferenceException.
    /// </summary>
    internal void ApplyNewName() => this.module.Name = this.newName;
  }

  private sealed class AssignableTypeContext
  {
    public ConstructorForm owner;
    public List<InstalledModule> modules;
    public Func<Type, bool> typeFilter;

    /// <summary>
    /// Reads the owner's selectedModule at call time, so a later change of selection changes the
    /// result.
    /// </summary>
    internal bool IsAssignableToOwnerType(Type e) => e.IsAssignableFrom(this.owner.selectedModule.ModuleInfo.Type);
  }

  private sealed class ConfirmState
  {
    public bool Flag;
    public ConstructorForm.AssignableTypeContext assignableContext;

    /// <summary>
    /// The background step: the selected module's linked modules go to the context's list; Flag tells that there were any.
    /// </summary>
    internal void Run()
    {
      // Null entries are skipped. If LinkedModules has no non-null entry, Flag stays false.
      // Modules are appended without clearing the list, so anything already in it stays.
      foreach (InstalledModule linked in this.assignableContext.owner.selectedModule.LinkedModules.Where(m => m != null))
      {
        this.assignableContext.modules.Add(linked);
        this.Flag = true;
      }
    }
  }

  private sealed class ParentLinkContext
  {
    public PropertyLinkInfo LinkInfo;

    internal bool IsLinkedRoot(InstalledModule e)
    {
      // A new context is built for each candidate so that Any tests every LinkedBy type against
      // this candidate's class type. A null candidate or one without a parent gives false before
      // LinkedBy is read.
      ConstructorForm.ModuleTypeContext typeContext = new ConstructorForm.ModuleTypeContext();
      typeContext.Module = e;
      if (typeContext.Module == null || typeContext.Module.parentModule == null)
        return false;
      return this.LinkInfo.LinkedBy.Any<Type>(new Func<Type, bool>(typeContext.IsAssignableToModuleType));
    }
  }

  private sealed class ModuleTypeContext
  {
    public InstalledModule Module;

    internal bool IsAssignableToModuleType(Type e) => e.IsAssignableFrom(this.Module.ModuleInfo.Type);
  }

  private sealed class ModuleNodeContext
  {
    public ModuleClassInfo TargetClass;

    internal bool MatchesTargetClass(InstalledModule e) => e.ModuleInfo == this.TargetClass;
  }

  private sealed class ExpectedClassInfoContext
  {
    public ModuleClassInfo ExpectedClassInfo;

    internal bool MatchesExpectedClassInfo(InstalledModule e) => e.ModuleInfo == this.ExpectedClassInfo;
  }

  private sealed class ModuleInstallPlan
  {
    public List<InstalledModule> modules;
    public ConstructorForm owner;
    public Func<Type, bool> typeFilter;

    /// <summary>
    /// True when at least one module in the list has a class type that can be assigned to e. An
    /// empty list gives false.
    /// </summary>
    internal bool IsAnyModuleAssignable(Type e)
    {
      ConstructorForm.TypeContext typeContext = new ConstructorForm.TypeContext();
      typeContext.Type = e;
      return this.modules.Any<InstalledModule>(new Func<InstalledModule, bool>(typeContext.IsTypeAssignable));
    }
  }

  private sealed class ModuleProperty
  {
    public PropertyLinkInfo propertyLink;

    internal bool IsPropertyAssignable(InstalledModule e)
    {
      // True when a value of the module's class type can be stored in the linked property's type.
      return this.propertyLink.Property.IsAssignableFrom(e.ModuleInfo.Type);
    }
  }

  private sealed class GroupFilterContext
  {
    public Tuple<string, string> groupAndType;

    /// <summary>
    /// All four conditions must hold: the group name equals Item1, the type name equals Item2,
    /// moduleType is the default value, and the class is not Hidden.
    /// </summary>
    internal bool MatchesGroupAndType(ModuleClassInfo e)
    {
      if (!(e.Attribute.GroupName == this.groupAndType.Item1))
        return false;
      if (!(e.TypeName == this.groupAndType.Item2) || e.moduleType != default(ModuleType))
        return false;
      return !e.Attribute.Hidden;
    }
  }

  private sealed class TypeContext
  {
    public Type Type;

    internal bool IsTypeAssignable(InstalledModule e) => this.Type.IsAssignableFrom(e.ModuleInfo.Type);
  }

  private sealed class LinkApplyContext
  {
    /// <summary>
    /// The key is an index into installedModules. Each tuple holds the slot index, the property
    /// link, the module to link and a flag that picks the auto-linked slots.
    /// </summary>
    public Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> linksByIndex;
    public ConstructorInstallationWizardForm wizard;
    public List<InstalledModule> changedModules;
    public ConstructorForm.ModuleInstallPlan owner;

    internal void ApplyLinks()
    {
      // index walks the wizard's OptionsList alongside the tuples of every key in turn. For
      // example, two tuples under key 0 and one under key 4 read items 0, 1 and 2. The list must
      // therefore match the dictionary's enumeration order and count.
      int index = 0;
      foreach (KeyValuePair<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> keyValuePair in this.linksByIndex)
      {
        InstalledModule installedModule = this.owner.owner.globalSettings.installedModules[keyValuePair.Key];
        foreach (Tuple<int, PropertyLinkInfo, InstalledModule, bool> current in keyValuePair.Value)
        {
          // index advances even for unchecked options, which keeps the items aligned with the
          // tuples.
          if (this.wizard.OptionsList.Items[index++].CheckState != CheckState.Checked)
            continue;
          InstalledModule linkedModule = current.Item3;
          // For a plain link, both the owning module and the linked module are recorded in
          // changedModules, each only once.
          if (!current.Item4)
          {
            installedModule.LinkedModules[current.Item1] = linkedModule;
            if (!this.changedModules.Contains(installedModule))
              this.changedModules.Add(installedModule);
            if (!this.changedModules.Contains(linkedModule))
              this.changedModules.Add(linkedModule);
          }
          else
          {
            // For an auto link, changedModules goes to SetLinkForAutoAddedModules instead of being
            // updated here.
            installedModule.AutoLinkedModules[current.Item1] = linkedModule;
            installedModule.SetLinkForAutoAddedModules(linkedModule, current.Item2, this.changedModules);
          }
        }
      }
    }
  }

  /// <summary>
  /// Id is the row's visible position in the grid, Count is the moved module's index in
  /// installedModules, and Button picks the direction.
  /// </summary>
  private sealed class ButtonContext
  {
    public int Id;
    public ButtonPredefines Button;
    public ConstructorForm Owner;
    public int Count;

    /// <summary>
    /// The background step of a move: the module at the data index Count trades places in the scheme's list with its
    /// neighbour in the grid (the row above for Glyph, below for Close); Count follows the moved module.
    /// </summary>
    internal void Run()
    {
      var view = this.Owner.modulesGridView;
      // Glyph looks at the visible row above and any other button at the row below. For example,
      // Glyph on visible row 3 gives the data index of visible row 2.
      int neighbour = view.GetDataSourceRowIndex(view.GetVisibleRowHandle(this.Button == ButtonPredefines.Glyph ? this.Id - 1 : this.Id + 1));
      var modules = this.Owner.globalSettings.installedModules;
      // A neighbour index outside the list, or a negative Count, ends the step without changing
      // anything.
      if (neighbour < 0 || neighbour >= modules.Count || this.Count < 0)
        return;
      (modules[this.Count], modules[neighbour]) = (modules[neighbour], modules[this.Count]);
      // Count follows the module, so a caller can select it again at its new index.
      this.Count = neighbour;
    }
  }

  private sealed class ConstructorContext
  {
    public ModuleConstructor Constructor;
  }

  private sealed class DeleteContext
  {
    public InstalledModule Module;
    public ConstructorForm.ConstructorContext context;
    public Func<InstalledModule, bool> FilterNotTarget;
    public Func<InstalledModule, bool> FilterTarget;

    internal bool IsNotTarget(InstalledModule e) => e != this.Module;

    internal bool IsTarget(InstalledModule e) => e == this.Module;

    /// <summary>
    /// Removes the module from the constructor first, then drops its entries from the main window's
    /// scheme map and its backup.
    /// </summary>
    internal void DeleteTarget()
    {
      this.context.Constructor.DeleteModule(this.Module);
      AppBootstrap.MainWindow.ModuleSchemeMap.Remove(this.Module);
      AppBootstrap.MainWindow.ModuleSchemeBackup.Remove(this.Module);
    }

    /// <summary>
    /// Matches every module of the same class as Module, Module itself included.
    /// </summary>
    internal bool MatchesTargetClass(InstalledModule e) => e.ModuleInfo == this.Module.ModuleInfo;
  }

  private sealed class ParentLinkTypeContext
  {
    public PropertyLinkInfo propertyLink;

    internal bool IsLinkedRootPath(InstalledModule e)
    {
      // A new context per candidate, as in IsLinkedRoot: a null candidate or one without a parent
      // gives false, and otherwise any LinkedBy type assignable from its class type gives true.
      ConstructorForm.TypeCheckContext typeCheckContext = new ConstructorForm.TypeCheckContext();
      typeCheckContext.Module = e;
      if (typeCheckContext.Module == null || typeCheckContext.Module.parentModule == null)
        return false;
      return this.propertyLink.LinkedBy.Any<Type>(new Func<Type, bool>(typeCheckContext.IsModuleTypeAssignable));
    }
  }

  private sealed class TypeCheckContext
  {
    public InstalledModule Module;

    internal bool IsModuleTypeAssignable(Type e) => e.IsAssignableFrom(this.Module.ModuleInfo.Type);
  }
}
