/*
 * Handles a keyboard shortcut, clipboard copy commands, virtual tree selection and disposal for
 * the element selector panel. The three copy handlers read the focused tree row and move up to its
 * parent row when the focused one is a main node. They copy a value only when the resolved row has
 * a serial number. ReloadModules writes the current virtual trees back into the stored element
 * selector settings. It then notifies the installed modules that implement the selector interface
 * for the panel's element type. ApplyGuidSelection stores the chosen lookup value and rebuilds the
 * element tree.
 */
using System;
using System.Linq;
using GarraTix.UI;
using GarraTix;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
				/// <summary>
				/// Ctrl+F clicks the show-all check item; every other key combination is ignored.
				/// </summary>
				private void HandleKeyDown(object sender, KeyEventArgs keyEventArgs)
				{
					switch (keyEventArgs.KeyCode)
					{
						case Keys.F:
							if (keyEventArgs.Control)
							{
								ShowAllCheck.PerformClick();
							}
							break;
						default:
							break;
					}
				}

				private void CopySerialNumber(object sender, ItemClickEventArgs e)
				{
					// The clipboard is cleared first, so when no value can be found it ends up
					// empty instead of keeping older content.
					Clipboard.Clear();
				  var initNode = elementTree.GetRow(elementTree.FocusedNode.Id) as ElementTreeListNode;
				  var selectedclient = initNode;
				  // For a main node the serial number is read from the parent row instead of the
				  // focused row.
				  if (selectedclient != null && selectedclient.Type == GroupNodeType.MainNode)
				    selectedclient = elementTree.GetRow(elementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;
				  if (selectedclient != null && selectedclient.SerialNo != null)
				  {
				    var selectedObjectId = selectedclient.SerialNo.Value;
				    Clipboard.SetText(selectedObjectId.ToString());
				  }
				}

				private void CopyFirstParamValue(object sender, ItemClickEventArgs e)
				{
					Clipboard.Clear();
				  var initNode = elementTree.GetRow(elementTree.FocusedNode.Id) as ElementTreeListNode;
				  var selectedclient= initNode;
				  if (selectedclient != null && selectedclient.Type == GroupNodeType.MainNode)
				    selectedclient = elementTree.GetRow(elementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;
				  
				  if (selectedclient != null && selectedclient.SerialNo != null)
				  {
				    // Takes the value of the first final parameter whose key is "RN"; a null
				    // onlineInfo makes the whole chain null, so nothing is copied.
				    var registrationNumber = selectedclient.onlineInfo?
				      .finalParams.FirstOrDefault(it => it.Key == "RN").Value;
						
				    var copyText= registrationNumber == null ?
				      null :registrationNumber.ToString();
				    // Blank or whitespace-only text is skipped, leaving the clipboard empty from
				    // the earlier clear.
				    if (!string.IsNullOrWhiteSpace(copyText))
				      Clipboard.SetText(copyText);
				  }
				}

				private void CopyCoordinates(object sender, ItemClickEventArgs e)
				{
					Clipboard.Clear();
				  var initNode = elementTree.GetRow(elementTree.FocusedNode.Id) as ElementTreeListNode;
				  var selectedclient = initNode;
				  if (selectedclient != null && selectedclient.Type == GroupNodeType.MainNode)
				    selectedclient = elementTree.GetRow(elementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;
				  if (selectedclient != null && selectedclient.SerialNo != null)
				  {
				    if (selectedclient.onlineInfo != null)
				    {
				      var position = selectedclient.onlineInfo.finalFields.Coords;
				      // The invariant format keeps a dot as the decimal separator in every
				      // culture, giving text such as "52.5 13.4" with a single space between
				      // latitude and longitude.
				      Clipboard.SetText(
				        string.Format(
				          System.Globalization.NumberFormatInfo.InvariantInfo,
				          "{0} {1}",
				          position.latitude,
				          position.longitude));
				    }
				  }
				}

				public void RefreshListVirtualTreeComboBox()
				{
					// Rebinds the lookup editor to the current VirtualTrees list.
					LookupEditor.DataSource = VirtualTrees;
				}

				private void ReloadModules()
				{
					var settings = Shell.GetMySettings(SettingsType.ElementSelector, ElementType.None, Guid.Empty, InheritType.Inherit);

					// Only the first settings entry is updated, and only when it is a
					// ModComSettings. Otherwise nothing is saved, but the modules below are still
					// notified.
					if (settings != null && settings.Length >= 1)
					{
						var som = settings[0] as ModComSettings;

						if (som != null)
						{
							som.VirtualTrees = VirtualTrees;
							Shell.SetMySettings(settings, SettingsType.ElementSelector, ElementType.None, Guid.Empty);
						}
					}

					var interfaces = AppBootstrap.Settings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToList();

					Type interfaceType = null;

					// Maps the panel's element type to the selector interface that a module must
					// implement to receive the change notice.
					switch (elementType)
					{
						case ElementType.Device: interfaceType = typeof(IDeviceSelector); break;
						case ElementType.Geofence: interfaceType = typeof(IGeoFenceSelector); break;
						case ElementType.Driver: interfaceType = typeof(IDriverSelector); break;
						case ElementType.Implement: interfaceType = typeof(IImplementSelector); break;
					}

					foreach (var ctrl in interfaces.Where(x => interfaceType.IsInstanceOfType(x.Module)))
					{
						// A failure in one module is logged as fatal, and the loop goes on with
						// the remaining modules.
						try
						{
							ctrl.Module.FireChanges(ctrl.ShellProvider, SettingsType.ElementSelector | SettingsType.SelectedVirtualTree, elementType, null, Guid.Empty);
						}
						catch (Exception e)
						{
							Shell.Logger.LogFatal("Error at ".CT(), e, ctrl);
						}
					}
				}

				private void ApplyGuidSelection(object sender, EventArgs e)
				{
					// An edit value that is not a Guid, including null, becomes Guid.Empty before
					// the tree is refreshed.
					ActiveGuid2 = (LookupItem.EditValue is Guid) ? (Guid)LookupItem.EditValue : Guid.Empty;
					RefreshElementTree(SettingsType.SelectedVirtualTree, elementType, Shell, images, false, true, Shell.Guid, false);
				}

				protected override void Dispose(bool disposing)
				{
					// The brushes are released only on an explicit dispose with a non-null
					// Components; the null-conditional calls skip brushes that were never created.
					if (disposing && (Components != null))
					{
						Components.Dispose();
						BackgroundBrush?.Dispose();
						CoordsOutdatedBrush?.Dispose();
						CoordsNormalBrush?.Dispose();
						BorderBrush?.Dispose();
						DataOutdatedBrush?.Dispose();
						AccentBrush?.Dispose();
					}
					base.Dispose(disposing);
				}
	}
}
