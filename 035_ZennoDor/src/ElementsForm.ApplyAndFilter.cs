/*
 * Applies the edited element list and module options, and drives the options filter and the
 * options panel of the form. ApplySettings compares the tree in wdx with the stored elements to
 * see whether the structure, the order or only some modules' options changed. It saves the element
 * table and pushes the combined flags into every module in three passes, gathering module
 * exceptions into one message. FilterTextChanged and ApplyFilter hide options nodes that fail the
 * filter words or the permission check, then RefreshSelection updates the caption and restarts a
 * timer. That timer's tick rebuilds the tab pages through UpdateHeader, and SaveSchemeCompleted
 * reruns an apply that was put off through wez.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor{
  public partial class ElementsForm : CustomSetupForm{

    /// <summary>
    /// Returns true only when a scheme save was started, so a caller can wait for
    /// SaveSchemeCompleted. When the check on wfy reports true, the apply is put off through wez
    /// and rerun once the save completes.
    /// </summary>
    private bool ApplySettings() {
      bool needSaveScheme = false;
      if (A.rnt.bzfn(wfy)) {
        wez = true;
        return false;
      }

      ElementNode[] elements;
      switch (vxo) {
        case ElementType.Device:
          elements = A.lag.blan(A.bf.vjr);
          break;
        case ElementType.GeoFence:
          elements = A.lao.blbf(A.bf.vjr);
          break;
        case ElementType.Driver:
          elements = A.law.blbx(A.bf.vjr);
          break;
        case ElementType.Implement:
          elements = A.lbe.blcp(A.bf.vjr);
          break;
        case ElementType.Task:
          elements = A.cxy.atym(A.bf.vjr);
          break;
        default:
          elements = new ElementNode[0];
          break;
      }

      // A different element count means the structure changed, so per-element comparison is
      // pointless and every setting is treated as changed.
      var applyAll = A.jes.bhco(wdx) != elements.Length;
      var modules = A.tmx.cdkr(A.bf.vjr).ToList();
      var settingsTypes = new SettingsType[A.gra.bbuy(modules)];
      // Every tree node is visited even after applyAll is set, because each node's per-module
      // flags must still be ORed into settingsTypes and wkc must run on each node.
      for (var index = 0; index < A.jes.bhco(wdx); index++) {
        var elementTreeViewNode = A.bkt.aqtz(wdx, index);
        for (var j = 0; j < A.gra.bbuy(modules); j++) settingsTypes[j] |= elementTreeViewNode.wkb(A.hgb.bdao(modules, j));
        elementTreeViewNode.wkc();
        if (applyAll) continue;
        var elementNode = elements[index];
        // Compares by position, so this relies on the tree nodes in wdx being in the same order as
        // the stored elements.
        if (elementTreeViewNode.Type != elementNode.Type || A.gmd.bbks(A.irz.bgbx(elementTreeViewNode), elementNode.GUID))
          applyAll = true;
        else {
          // The parent is found by its index in elements and its GUID is read from the tree node
          // at that same index; for example, an element whose parent is elements[1] takes
          // parentGuid from tree node 1.
          Guid parentGuid = Guid.Empty;
          if (elementNode.Parent != null) {
            var index2 = Array.IndexOf<GroupOrElementInfo>(elements, elementNode.Parent);
            if (index2 >= 0) parentGuid = A.irz.bgbx(A.bkt.aqtz(wdx, index2));
          }

          if (A.gmd.bbks(A.ema.axeq(elementTreeViewNode), parentGuid)) applyAll = true;
        }
      }

      SettingsType settingsType = applyAll ? SettingsType.PropertiesChanged : SettingsType.None;
      // Order is only checked when the structure matched; the first name that differs at some
      // index sets OrderChanged and ends the scan.
      if (!applyAll) {
        for (var index = 0; index < A.jes.bhco(wdx); ++index)
          if (A.edy.awny(A.hvj.begv(A.bkt.aqtz(wdx, index)), elements[index].Name)) {
            settingsType |= SettingsType.OrderChanged;
            break;
          }
      }

      // True if the list changed in any way or any single module reported its own change.
      bool flag = settingsType != SettingsType.None ||
                  settingsTypes.Any((Func<SettingsType, bool>) (i => i != SettingsType.None));
      Dictionary<InstalledModule, string> exceptions = A.cur.atrr();
      var devices = A.lag.blan(A.bf.vjr);
      Dictionary<Guid, GroupOrElementInfo> deviceGuids = A.bf.vjr.deviceGuids;
      var geoFences = A.lao.blbf(A.bf.vjr);
      Dictionary<Guid, GroupOrElementInfo> geoFenceGuids = A.bf.vjr.geoFenceGuids;
      var drivers = A.law.blbx(A.bf.vjr);
      Dictionary<Guid, GroupOrElementInfo> driverGuids = A.bf.vjr.driverGuids;
      var implements = A.lbe.blcp(A.bf.vjr);
      Dictionary<Guid, GroupOrElementInfo> implementGuids = A.bf.vjr.implementGuids;
      var tasks = A.cxy.atym(A.bf.vjr);
      Dictionary<Guid, GroupOrElementInfo> taskGuids = A.bf.vjr.taskGuids;
      if (flag) {
        SaveElementsTable();
        // Every applied change also carries RequireRestart, whatever else changed.
        settingsType |= SettingsType.RequireRestart;
        // The special modules below add extra flags only when their own per-module flags include
        // the given option type; bfyi returns a negative index when the module is not in the list.
        if (A.bf.vjr.mainImageSelectorModule != null) {
          int index = A.iqg.bfyi(modules, A.bf.vjr.mainImageSelectorModule);
          if (index >= 0 &&
              A.gdw.batg(settingsTypes[index], SettingsType.CommonOptions)) {
            settingsType |= SettingsType.ImagesChanged;
            UpdateElementImages();
          }
        }

        if (A.bf.vjr.serialNumberSelectorModule != null) {
          int index = A.iqg.bfyi(modules, A.bf.vjr.serialNumberSelectorModule);
          if (index >= 0 &&
              A.gdw.batg(settingsTypes[index],
                SettingsType.CommonElementOptions))
            settingsType |=
              SettingsType.SerialNumbersOverridden;
        }

        if (A.bf.vjr.agpa != null) {
          int index = A.iqg.bfyi(modules, A.bf.vjr.agpa);
          if (index >= 0 && A.gdw.batg(settingsTypes[index], SettingsType.CommonOptions))
            settingsType |= SettingsType.AdditionalImagesChanged;
        }

        if (A.bf.vjr.propertiesRegistryModule != null) {
          int index = A.iqg.bfyi(modules, A.bf.vjr.propertiesRegistryModule);
          if (index >= 0 &&
              A.gdw.batg(settingsTypes[index], SettingsType.CommonOptions))
            settingsType |= SettingsType.UsedViewsCommonImagesChanged;
        }

        A.bf.cfka();
        A.tnf.cdli(A.bf.vjr.progressBar, A.bf.vjr.f.str_ApplySettings);
        // Modules are applied in three passes: IDeviceDataHandler modules first, then
        // IDeviceSelector modules, then all the rest. Each module gets the shared flags ORed with
        // its own flags from settingsTypes.
        for (var index = 0; index < A.gra.bbuy(modules); ++index) {
          var installedModule = A.hgb.bdao(modules, index);
          if (installedModule.Module is IDeviceDataHandler) {
            try {
              PrevSettingsDelegatesShell previousSettingsConverter = A.tpb.cdpc(installedModule,
                installedModule.CommonSettings, installedModule.IndividualSettings, A.bf.vjr,
                devices, deviceGuids, geoFences, geoFenceGuids, drivers, driverGuids,
                implements, implementGuids, tasks, taskGuids);
              A.tot.cdom(installedModule.Module, installedModule.ShellProvider, settingsType | settingsTypes[index],
                vxo, previousSettingsConverter, Guid.Empty);
            } catch (Exception ex) {
              ZennoDor.Classes.GlobalSettings.agqp(A.ac.ulg(52520), ex, installedModule);
              A.tol.cdnu(exceptions, installedModule, A.hv.aglu(ex));
            }
          }
        }

        for (var index = 0; index < A.gra.bbuy(modules); ++index) {
          var installedModule = A.hgb.bdao(modules, index);
          if (installedModule.Module is IDeviceSelector) {
            try {
              PrevSettingsDelegatesShell previousSettingsConverter = A.tpb.cdpc(installedModule,
                installedModule.CommonSettings, installedModule.IndividualSettings, A.bf.vjr,
                devices, deviceGuids, geoFences, geoFenceGuids, drivers, driverGuids,
                implements, implementGuids, tasks, taskGuids);
              A.tot.cdom(installedModule.Module, installedModule.ShellProvider, settingsType | settingsTypes[index],
                vxo, previousSettingsConverter, Guid.Empty);
            } catch (Exception ex) {
              ZennoDor.Classes.GlobalSettings.agqp(A.ac.ulg(52520), ex, installedModule);
              A.tol.cdnu(exceptions, installedModule, A.hv.aglu(ex));
            }
          }
        }

        // Skips modules that either of the two earlier passes already covered.
        for (var index = 0; index < A.gra.bbuy(modules); index++) {
          var installedModule = A.hgb.bdao(modules, index);
          if (installedModule.Module is IDeviceDataHandler || installedModule.Module is IDeviceSelector) continue;
          try {
            PrevSettingsDelegatesShell previousSettingsConverter = A.tpb.cdpc(installedModule,
              installedModule.CommonSettings, installedModule.IndividualSettings, A.bf.vjr,
              devices, deviceGuids, geoFences, geoFenceGuids, drivers, driverGuids,
              implements, implementGuids, tasks, taskGuids);
            A.tot.cdom(installedModule.Module, installedModule.ShellProvider, settingsType | settingsTypes[index],
              vxo, previousSettingsConverter, Guid.Empty);
          } catch (Exception ex) {
            ZennoDor.Classes.GlobalSettings.agqp(A.ac.ulg(52520), ex, installedModule);
            A.tol.cdnu(exceptions, installedModule, A.hv.aglu(ex));
          }
        }

        A.tnn.cdly(A.bf.vjr.progressBar, 0);
        A.tnf.cdli(A.bf.vjr.progressBar, A.bf.vjr.f.str_Ready);
      }

      // needSaveScheme tells the caller a save was handed to wfy; its completion arrives in
      // SaveSchemeCompleted.
      if (A.biz.aqqd(wgi))
        if (A.hyn.benm(A.bf.vjr.currentScheme)) {
          A.tnf.cdli(A.bf.vjr.progressBar, A.bf.vjr.f.str_Saving);
          A.tql.cdsa(wfy);
          needSaveScheme = true;
        }

      // Each failing module adds its display name, the separator text from ulg(50747) and its
      // message to the heading, and all of them are shown together in one error box.
      if (A.cnd.atbz(exceptions) > 0) {
        string text = A.bf.vjr.f.str_ThereAreExceptions;
        Dictionary<InstalledModule, string>.Enumerator enumerator = A.cfq.aslz(exceptions);
        try {
          while (A.ios.bfva(ref enumerator)) {
            KeyValuePair<InstalledModule, string> keyValuePair = A.bye.arwb(ref enumerator);
            text = A.nkr.bqbj(new string[] {
              text, A.bqs.arge(), A.eet.awps(A.bjf.aqqr(ref keyValuePair)), A.ac.ulg(50747),
              A.jde.bgzi(ref keyValuePair)
            });
          }
        } finally {
          enumerator.Dispose();
        }

        A.ihd.bffq(text, A.grz.bbxa(this), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      return needSaveScheme;
    }

    /// <summary>
    /// Serializes wdy with the shared XML settings and hands the result to the store that matches
    /// the current element type; any other type saves nothing.
    /// </summary>
    private void SaveElementsTable()
    {
      var aType = vxo;
      switch (aType)
      {
        default:
          return;
        case ElementType.Device:
          A.ewt.ayaz(A.bf.vjr,
            A.iq.agve(wdy, A.btz.arnf(ZennoDor.Classes.GlobalSettings.serializerXmlSettings), A.cix.assx(), true));
          return;
        case ElementType.GeoFence:
          A.epf.axld(A.bf.vjr,
            A.iq.agve(wdy, A.btz.arnf(ZennoDor.Classes.GlobalSettings.serializerXmlSettings), A.cix.assx(), true));
          return;
        case ElementType.Driver:
          A.ehq.awvp(A.bf.vjr,
            A.iq.agve(wdy, A.btz.arnf(ZennoDor.Classes.GlobalSettings.serializerXmlSettings), A.cix.assx(), true));
          return;
        case ElementType.Implement:
          A.ead.awfv(A.bf.vjr,
            A.iq.agve(wdy, A.btz.arnf(ZennoDor.Classes.GlobalSettings.serializerXmlSettings), A.cix.assx(), true));
          return;
        case ElementType.Task:
          A.dsp.avpz(A.bf.vjr,
            A.iq.agve(wdy, A.btz.arnf(ZennoDor.Classes.GlobalSettings.serializerXmlSettings), A.cix.assx(), true));
          return;
      }
    }

    /// <summary>
    /// Uses the second image collection for the current element type. When it exists, a copy of it
    /// at 16x16 is set on wgn and applied to the element nodes; otherwise wgn falls back to wfp.
    /// wfa records which case applied.
    /// </summary>
    private void UpdateElementImages()
    {
      var getImageProps = new GetImageProps(whq);
      var itemCollection = A.bf.vjr.agqk(vxo)[1];
      wfa = itemCollection != null;
      if (wfa)
      {
        itemCollection = A.hv.aglu(itemCollection);
        A.hod.bdrs(itemCollection, new Size(16, 16));
        A.flj.azge(wgn, itemCollection);
        A.hgq.bdbu(wdx, vxo, getImageProps, itemCollection);
        A.lfn.bllg(wgn);
      }
      else
        A.flj.azge(wgn, wfp);
    }

    /// <summary>
    /// Runs on the background worker thread, so it only saves the scheme and touches no controls.
    /// </summary>
    private void SaveSchemeDoWork(object sender, DoWorkEventArgs e)
    {
      A.bf.vjy(A.bf.vjr, SchemeSaveMode.smsmmMain);
    }

    private void SaveSchemeCompleted(object sender,
      RunWorkerCompletedEventArgs e) {
      // A deferred apply runs now; if it starts another save, the progress reset is left to that
      // save's own completion.
      if (wez) {
        wez = false;
        if (ApplySettings()) return;
      }

      A.tnn.cdly(A.bf.vjr.progressBar, 0);
      A.tnf.cdli(A.bf.vjr.progressBar, A.bf.vjr.f.str_Ready);
      if (wex) A.rqj.bzku(this);
    }

    /// <summary>
    /// ApplyFilter is called without its own refresh because this handler picks the focus and calls
    /// RefreshSelection itself.
    /// </summary>
    private void FilterTextChanged(object sender, EventArgs e) {
      TreeListNode focusedNode = ApplyFilter(false);
      A.dio.auuw(whb);
      // Only typing in the filter box moves focus to the first match; any other sender keeps the
      // current focus when it can.
      if (sender == wgv) {
        if (focusedNode != null) {
          A.dbc.aufl(whb, focusedNode);
          if (!A.ped.btyd(wha))
            RefreshSelection(false);
          return;
        }
      }

      // The focused node is kept if it passes arzf; if not, the node from aqqb is tried, and focus
      // is dropped if that one fails too.
      TreeListNode selectedNode = A.lhs.blpt(whb);
      if (selectedNode != null) {
        if (!A.bzs.arzf(selectedNode))
          selectedNode = A.biy.aqqb(selectedNode);
        if (selectedNode != null && !A.bzs.arzf(selectedNode))
          selectedNode = null;
      }

      if (selectedNode != null && A.lhs.blpt(whb) != selectedNode) A.dbc.aufl(whb, selectedNode);

      RefreshSelection(false);
    }

    /// <summary>
    /// The handler is detached while the text is cleared so clearing does not raise it, then it is
    /// called once directly.
    /// </summary>
    private void filterTextBox_ButtonClick(object sender, ButtonPressedEventArgs e) {
      A.cfe.askx(wgv, new EventHandler(FilterTextChanged));
      A.gyf.bcke(wgv, string.Empty);
      A.cjo.asuf(wgv, new EventHandler(FilterTextChanged));
      FilterTextChanged(sender, EventArgs.Empty);
    }

    /// <summary>
    /// Returns the first matching options node only when there are filter words, so an empty filter
    /// never moves focus.
    /// </summary>
    private TreeListNode ApplyFilter(bool refreshSelection = true) {
      TreeListNode treeListNode = A.lhs.blpt(wgn);
      if (!A.bzs.arzf(treeListNode))
        treeListNode = null;
      ElementTreeViewNode elementTreeViewNode = whq(treeListNode);
      // For devices the permission data in wep comes from the selected element through cfkv; other
      // element types use the general data from cfrn unchanged.
      weo = A.bf.vjr.cfrn();
      if (vxo == ElementType.Device) {
        this.wep = this.cfkv(elementTreeViewNode);
      } else {
        this.wep = this.weo;
      }

      this.wer = weq.urh(this.wep);
      OptionsTreeViewNode optionsTreeViewNode1 = null;
      // When consecutive options nodes share the same module and settings type, the later one
      // copies the earlier one's Settings and ElementSettings rather than loading its own.
      foreach (OptionsTreeViewNode optionsTreeViewNode2 in this.wdz) {
        if (optionsTreeViewNode1 != null && optionsTreeViewNode2.iModule == optionsTreeViewNode1.iModule && optionsTreeViewNode2.Type == optionsTreeViewNode1.Type) {
          optionsTreeViewNode2.wup(this.wdy, elementTreeViewNode, true);
          optionsTreeViewNode2.Settings = optionsTreeViewNode1.Settings;
          optionsTreeViewNode2.ElementSettings = optionsTreeViewNode1.ElementSettings;
        } else
          optionsTreeViewNode2.wup(this.wdy, elementTreeViewNode, false);

        optionsTreeViewNode1 = optionsTreeViewNode2;
      }

      var selectedType = A.tsm.cdwe(wgw) as InstalledModule;
      // Ё and ё are replaced with Е and е before splitting, so a filter typed with either letter
      // finds the same text; empty pieces between separators are dropped.
      var array = A.twb.cedu(A.che.aspf(A.che.aspf(A.iby.beut(A.grz.bbxa(wgv)), 'Ё', 'Е'), 'ё', 'е'), wea,
        StringSplitOptions.RemoveEmptyEntries);
      OptionsTreeViewNode firstVisibleNode = null;
      A.fby.aylw(whb);
      foreach (TreeListNode node in A.ddw.aukz(whb)) {
        OptionsTreeViewNode opts = cfla(node);
        // A group node (type None) is shown only when at least one child is shown; other nodes are
        // judged by themselves.
        if (opts.Type == SettingsType.None) {
          bool flag = false;
          foreach (TreeListNode child in A.bsl.arjx(node)) {
            var item = cfla(child);
            var isVisible = IsOptionsNodeVisible(item, selectedType, array, ref firstVisibleNode);
            if (isVisible)
              flag = true;

            A.iol.bfum(child, isVisible);
          }

          A.iol.bfum(node, flag);
        } else A.iol.bfum(node, IsOptionsNodeVisible(opts, selectedType, array, ref firstVisibleNode));
      }

      A.pkf.bulc(whb);
      if (refreshSelection) {
        A.lfn.bllg(whb);
        RefreshSelection(false);
      }

      return !array.Any() || firstVisibleNode == null ? null : A.pnb.buqu(whb, A.cvx.atuf(firstVisibleNode));
    }

    /// <summary>
    /// A node must first match the words by its text or its Keywords. Then it needs settings: nodes
    /// with only element settings need ElementSettings, the rest need either. Finally the module
    /// and permission rules for its type apply. The first node that passes is stored in
    /// firstVisibleNode.
    /// </summary>
    private bool IsOptionsNodeVisible(
      OptionsTreeViewNode node,
      InstalledModule selectedType,
      string[] words,
      ref OptionsTreeViewNode firstVisibleNode)
    {
      if (!A.hx.agly(A.nke.bqaj(node), words))
      {
        if (!A.hx.agly(node.Keywords, words))
          return false;
      }
      bool flag = node.hasElementSettingsOnly ? node.ElementSettings != null : node.Settings != null || node.ElementSettings != null;
      if (flag)
      {
        var keys = A.lhn.blpi(wep);
        var module = node.iModule;
        var securityLevel = module == null ? null : A.dld.avaf(module, node.Type);
        switch (node.Type)
        {
          case SettingsType.CommonOptions:
          case SettingsType.CommonElementOptions:
            // Common options are matched by ModuleInfo, so any installed instance of the selected
            // module's kind matches; individual options below need the exact instance.
            flag = selectedType == null || (object)node.iModule.ModuleInfo == selectedType.ModuleInfo;
            if (!flag)
              break;
            // When wer is set the permission check is skipped; otherwise both the plain and the
            // element variant of the type are checked against the keys from wep.
            flag = wer ||
                   A.hd.agjs(securityLevel, keys, vxo,
                     new[] { SettingsType.CommonOptions, SettingsType.CommonElementOptions });
            break;
          case SettingsType.IndividualOptions:
          case SettingsType.IndividualElementOptions:
            flag = selectedType == null || node.iModule == selectedType;
            if (flag)
              flag = wer || A.hd.agjs(securityLevel, keys, vxo,
                new[] { SettingsType.IndividualOptions, SettingsType.IndividualElementOptions });
            break;
        }
      }

      if (flag && firstVisibleNode == null)
        firstVisibleNode = node;
      return flag;
    }

    /// <summary>
    /// Clears the previous-settings fields first, so they hold values only when an individual
    /// options node is selected.
    /// </summary>
    private void RefreshSelection(bool showSelection, bool forceDisplayAll = false) {
      string str = string.Empty;
      wem = null;
      wen = null;
      wes = null;
      if (A.lhs.blpt(wgn) != null) {
        TreeListNode node = A.lhs.blpt(whb);
        if (node != null) {
          if (A.bzs.arzf(node)) {
            OptionsTreeViewNode optionsTreeViewNode = cfla(node);
            if (optionsTreeViewNode.Type != SettingsType.None) {
              switch (optionsTreeViewNode.Type) {
                case SettingsType.CommonOptions:
                  str = A.ewr.ayau(A.bf.vjr.f.str_CommonOptions,
                    A.ac.ulg(50747),
                    optionsTreeViewNode.iModule.ModuleInfo.ModuleName);
                  break;
                case SettingsType.IndividualOptions:
                  str = A.ewr.ayau(A.bf.vjr.f.str_IndividualOptions,
                    A.ac.ulg(50747),
                    A.eet.awps(optionsTreeViewNode.iModule));
                  // For individual options the parent node's settings are kept in wem and wen and
                  // passed later to UpdateHeader as the previous settings.
                  wem = optionsTreeViewNode.ParentNode != null ? optionsTreeViewNode.ParentNode.Settings : null;
                  wen = optionsTreeViewNode.ParentNode != null
                    ? optionsTreeViewNode.ParentNode.ElementSettings
                    : null;
                  break;
              }

              str = A.ewr.ayau(str, A.ac.ulg(50747),
                A.hvj.begv(optionsTreeViewNode.SettingsOwnerNode));
              // wes is the element node in wgn whose GUID matches the options node's settings
              // owner.
              wes = A.pnb.buqu(wgn,
                A.irz.bgbx(optionsTreeViewNode.SettingsOwnerNode));
            } else str = A.nke.bqaj(optionsTreeViewNode);
          }
        }
      }

      // The caption is rewritten only when its text actually differs.
      if (A.edy.awny(A.grz.bbxa(wgx), str)) A.gyf.bcke(wgx, str);
      if (showSelection) return;
      A.lfn.bllg(wgn);
      // forceDisplayAll rebuilds the panel at once; otherwise the timer delays the rebuild so
      // quick selection changes lead to a single rebuild, and wgy is shown until the tick runs.
      if (forceDisplayAll) {
        OptionsTimerTick(null, EventArgs.Empty);
        return;
      }

      StartOptionsTimer();
      A.dgr.auqy(wgy, true);
    }

    /// <summary>
    /// wfw and wfz are enabled whenever the focused node in wgn maps to an element node; wfx also
    /// needs the avke check to pass.
    /// </summary>
    private void SelectedNodeChanged(object sender, CancelEventArgs e) {
      var flag = whq(A.lhs.blpt(wgn)) != null;
      A.bir.aqpp(wfw, flag);
      A.bir.aqpp(wfz, flag);
      var barButtonItem = wfx;
      bool enabled;
      if (flag) {
        enabled = A.dpt.avke(A.ac.ulg(94618));
      }
      else
        enabled = false;

      A.bir.aqpp(barButtonItem, enabled);
    }

    /// <summary>
    /// The timer is made once with 300 as its interval; when it already exists, stopping and
    /// starting it again begins the wait anew.
    /// </summary>
    private void StartOptionsTimer() {
      if (wfb == null) {
        wfb = A.hzq.bepy();
        A.hsc.beae(wfb, 300);
        A.hkp.bdkk(wfb, new EventHandler(OptionsTimerTick));
        A.gvp.bceu(wfb);
      }
      else {
        A.hdc.bcum(wfb);
        A.gvp.bceu(wfb);
      }
    }

    /// <summary>
    /// The handler is detached and the field cleared, so the next StartOptionsTimer builds a fresh
    /// timer.
    /// </summary>
    internal void StopOptionsTimer()
    {
      if (wfb == null)
        return;
      A.hdc.bcum(wfb);
      A.ihe.bffs(wfb, new EventHandler(OptionsTimerTick));
      wfb = null;
    }

    /// <summary>
    /// Works as a one-shot: the timer is stopped first, so each start leads to at most one rebuild.
    /// </summary>
    private void OptionsTimerTick(object sender, EventArgs e) {
      StopOptionsTimer();
      if (A.lhs.blpt(wgn) == null || A.epg.axlg(A.lhs.blpt(wgn)) < 0) return;
      ElementTreeViewNode elementTreeViewNode1 =
        A.gpd.bbre(wgn, A.lhs.blpt(wgn)) as ElementTreeViewNode;
      OptionsTreeViewNode optionsTreeViewNode1 = A.bzs.arzf(A.lhs.blpt(whb))
        ? A.gpd.bbre(whb, A.lhs.blpt(whb)) as OptionsTreeViewNode
        : null;
      UpdateHeader(elementTreeViewNode1, optionsTreeViewNode1, wem, wen,
        wep);
      // wek and wel remember which element and options node the panel now shows.
      wek = elementTreeViewNode1;
      wel = optionsTreeViewNode1;
      A.dgr.auqy(wgy, false);
      // wew is used once. It takes a point a quarter of the way into the focused node's bounds,
      // for example (40,100) with size 200x20 gives (90,105), converts it through gvq on the tree,
      // and passes it to wgd.
      if (wew) {
        wew = false;
        Rectangle bounds = A.pmw.buqk(A.rpo.bzjd(
          A.tsh.cdvu(
            A.dsq.avqc(A.eae.awfy(A.ehr.awvs(whb)), A.lhs.blpt(whb))),
          0));
        var treeList = whb;
        var x = A.drc.avmw(ref bounds);
        var size1 = A.dbx.auhb(ref bounds);
        int width = A.fap.ayja(ref size1) >> 2;
        var y = A.egd.awso(ref bounds);
        var size2 = A.dbx.auhb(ref bounds);
        int height = A.gme.bbku(ref size2) >> 2;
        var point = A.gvq.bcew(treeList, new Point(x + width, y + height));
        A.goc.bbpa(wgd, point);
      } else
        why();
    }

    /// <summary>
    /// Builds module controls for the selected options type and, for element nodes, also for its
    /// element-level partner type. It then replaces all tab pages in wha, chooses the tab to show
    /// and records what is displayed.
    /// </summary>
    private void UpdateHeader(ElementTreeViewNode elementTreeNode, OptionsTreeViewNode optionsTreeNode,
      object prevSettings, object prevElementSettings, SortedDictionary<string, ServerSecurityInfo> serversSecurity) {
      ModuleControl[] array1 = null;
      ModuleControl[] array2 = null;
      var commonControls = A.iiz.bfjk();
      var elementControls = A.iiz.bfjk();
      SettingsType settingsType1 = optionsTreeNode != null ? optionsTreeNode.Type : SettingsType.None;
      // CommonOptions pairs with CommonElementOptions; every other type, None included, pairs with
      // IndividualElementOptions.
      SettingsType settingsType2 = settingsType1 == SettingsType.CommonOptions
        ? SettingsType.CommonElementOptions
        : SettingsType.IndividualElementOptions;
      InstalledModule iModule = optionsTreeNode?.iModule;
      if (iModule != null) {
        array1 = A.hzj.bepg(iModule.Module, A.ibl.betq(iModule, vxo), settingsType1, vxo,
          ZennoDor.Classes.GlobalSettings.moduleControlsFlags, iModule.CommonSettings,
          iModule.IndividualSettings, prevSettings, prevElementSettings);
        if (array1 != null) A.htx.bedw(commonControls, array1);
        if (elementTreeNode != null && elementTreeNode.Type == GroupNodeType.Element) {
          array2 = A.hzj.bepg(iModule.Module, A.ibl.betq(iModule, vxo), settingsType2, vxo,
            ZennoDor.Classes.GlobalSettings.moduleControlsFlags, iModule.CommonSettings,
            iModule.IndividualSettings, prevSettings, prevElementSettings);
          if (array2 != null) A.htx.bedw(elementControls, array2);
        }
      }

      // Tab handlers are detached during the rebuild so swapping pages does not raise them, and
      // they are attached again near the end.
      A.hmk.bdog(wha);
      A.hex.bcye(wha, new TabPageChangingEventHandler(whq));
      A.gxk.bcio(wha, new TabPageChangedEventHandler(whq));
      // Each old page's ModuleControl is taken from its tag and passed to argg, the tag is
      // cleared, and the control is handed to aqqt with the page's control collection before the
      // pages are removed.
      foreach (XtraTabPage page in A.hdk.bcvc(wha)) {
        ModuleControl moduleControl = ((A.bl)A.bsn.arkb(page)).vrx;
        A.bqt.argg(moduleControl);
        ((A.bl)A.bsn.arkb(page)).vrx = null;
        A.bjg.aqqt(A.isq.bgdi(page), moduleControl);
      }

      A.hhy.bdeo(A.hdk.bcvc(wha));
      int num = A.gpw.bbsq(commonControls) + A.gpw.bbsq(elementControls);
      var modulesTabPages = A.gij.bbcs(num);
      if (iModule != null && num > 0) {
        A.gav.bams(modulesTabPages, CreateTabPages(commonControls, iModule, serversSecurity, settingsType1,
          optionsTreeNode.SettingsGroupIndex, optionsTreeNode.ElementSettingsGroupIndex));
        A.gav.bams(modulesTabPages, CreateTabPages(elementControls, iModule, serversSecurity, settingsType2,
          optionsTreeNode.SettingsGroupIndex, optionsTreeNode.ElementSettingsGroupIndex));
      }

      if (modulesTabPages.Any((Func<XtraTabPage, bool>)(i => i.Controls.Count > 0)))
      {
        A.gvx.bcfk(A.hdk.bcvc(wha), A.fti.azwo(modulesTabPages));
        // optionsTreeNode is non-null here because pages are built only when iModule exists. The
        // saved tab index is clamped to the page range, so 5 with three pages becomes 2 and -1
        // becomes 0.
        int num1 = optionsTreeNode.TabIndex;
        if (num1 < 0)
          num1 = 0;
        else if (num1 >= A.tig.cdbe(A.hdk.bcvc(wha)))
          num1 = A.tig.cdbe(A.hdk.bcvc(wha)) - 1;
        A.nhx.bpvl(wha, num1);
        A.dgr.auqy(wha, true);
        whw();
        A.dgr.auqy(wgz, false);
      }
      else
      {
        // When no page has content, the message depends on whether the module returned any
        // controls at all: if it did, NotAllowed is shown, and if not, NoOptions.
        int num1 = 0;
        if (array1 != null)
          num1 += array1.Count((Func<ModuleControl, bool>)(i => i != null));
        if (array2 != null)
          num1 += array2.Count((Func<ModuleControl, bool>)(i => i != null));
        A.gyf.bcke(wgz, num1 > 0 ? A.bf.vjr.f.str_NotAllowed : A.bf.vjr.f.str_NoOptions);
        A.dgr.auqy(wgz, true);
        A.dgr.auqy(wha, false);
      }

      A.flu.azhc(wha,
        new TabPageChangedEventHandler(whq));
      A.feh.ayqy(wha,
        new TabPageChangingEventHandler(whq));
      A.ewu.aybc(wha);
      wet = A.irz.bgbx(elementTreeNode);
      // weu is -1 when no options node is shown.
      weu = optionsTreeNode != null ? A.cvx.atuf(optionsTreeNode) : -1;
      var tabControl = wha;
      int width = A.dem.aumh(tabControl);
      // The width is changed by one and then restored, which forces a layout pass without a net
      // change in size.
      A.ifh.bfbu(tabControl, width + 1);
      width = A.dem.aumh(tabControl);
      A.ifh.bfbu(tabControl, width - 1);
    }
  }
}
