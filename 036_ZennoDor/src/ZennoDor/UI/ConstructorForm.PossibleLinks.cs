/*
 * Offers to install and link the modules that the selected module could use, and handles key
 * presses and renames in the modules grid. getPossibleLinksForModules works in two phases. It
 * first finds property types that nothing installed can fill, offers recommended classes in a
 * wizard and installs the ones the user checks. It then asks settingsBuilder for link candidates
 * across all installed modules, offers them in a second wizard and writes the checked ones into
 * the modules' link slots. After each phase that changes something, the lookup sources, link
 * views, main form and module settings are refreshed in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
	public partial class ConstructorForm : XtraForm
	{
		private async Task<string> getPossibleLinksForModules()
		{
			// Closes any open cell editor in the modules grid before the module lists are read.
			modulesGridView.HideEditor();
			// Becomes true as soon as either wizard is shown, so the caller gets null instead of
			// the "can't help" text.
			bool messageToUser = false;
			List<Tuple<Type, ModuleClassInfo>> helperPossibleLinks = new List<Tuple<Type, ModuleClassInfo>>();
			// The selected module plus its non-null linked modules; only properties that one of
			// these is linked by are considered.
			List<Classes.InstalledModule> lesserList = new List<Classes.InstalledModule>();
			lesserList.Add(selectedModule);
			if (selectedModule.LinkedModules != null)
				lesserList.AddRange(selectedModule.LinkedModules.Where(x => x != null).Cast<Classes.InstalledModule>());
			foreach (var prop in InstalledModule.PropertiesList)
			{
				// A property counts when at least one of its LinkedBy types is assignable from the
				// runtime type of a module in lesserList.
				if (prop.LinkedBy.Any(f => lesserList.Any(m => f.IsAssignableFrom(m.Module.GetType()))))
				{
					// Skip the property when an installed module already implements its type,
					// since only missing providers need installing.
					if (!globalSettings.installedModules.Any(c => prop.Property.IsAssignableFrom(c.Module.GetType())))
					{
						Tuple<string, string>? className = null;
						// Modules are asked in order, so the selected module's recommendation
						// takes precedence over those of its linked modules.
						foreach (var item2 in lesserList)
						{
							className = item2.Module.RecommendedClassName(prop.Property);
							if (className != null)
								break;
						}
						if (className != null)
						{
							// the recommended class: its file (empty for the program's own) and its type's name
							var par = GlobalSettingsConstructor.availableModules.FirstOrDefault(q => (q.TypeFullName == className.Item2 || q.TypeFullName.EndsWith("." + className.Item2))
								&& (string.IsNullOrEmpty(className.Item1) || string.Equals(q.FileName, className.Item1, StringComparison.OrdinalIgnoreCase)));
							// A recommendation with no matching available module, or whose type
							// does not implement the property, is silently dropped.
							if (par != null)
							{
								if (prop.Property.IsAssignableFrom(par.Type))
									helperPossibleLinks.Add(new Tuple<Type, ModuleClassInfo>(prop.Property, par));
							}
						}
					}
				}
			}
			if (helperPossibleLinks.Count > 0)
			{
				messageToUser = true;
				ConstructorInstallationWizardForm form = new ConstructorInstallationWizardForm();
				form.RightToLeft = this.RightToLeft;
				TranslateExtendersUi.TranslateForm(form);
				form.QuestionIndex = ConstructorInstallationWizardForm.WizardQuestion.move_modules_to_prepared_configuration;
				foreach (var item in helperPossibleLinks)
				{
					// Each option starts checked, and its index equals its position in
					// helperPossibleLinks, which the install loop relies on.
					form.OptionsList.Items.Add(item.Item1.Name + " -> " + item.Item2.ModuleName, true);
				}
				if (form.ShowDialog(this) == DialogResult.OK && form.OptionsList.CheckedItemsCount > 0)
				{
					// пробуем установить необходимые модули и выставить ссылки
					Dictionary<InstalledModule, string> exceptions = new Dictionary<InstalledModule, string>();
					globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
					// The count before installing tells afterwards whether at least one install
					// succeeded, so the refresh runs only then.
					int lastInstalledCount = globalSettings.installedModules.Count;
					foreach (int item in form.OptionsList.CheckedIndices)
					{
						ModuleClassInfo curr = helperPossibleLinks[item].Item2;
						// Installation errors are collected in exceptions by the builder, and a
						// null result skips the binding step for that option.
						Classes.InstalledModule? installed = (Classes.InstalledModule)await settingsBuilder.installModuleAsync(globalSettings, curr, exceptions);
						if (installed != null)
						{
							// выставить связи для новосозданного модуля
							try
							{
								// Change notifications are raised for the linked modules first and
								// then for the new module, so views bound to either side see the
								// new link.
								if (installed.LinkedModules != null)
									foreach (var linked in installed.LinkedModules.Where(x => x != null).Cast<Classes.InstalledModule>())
									{
										linked.FireChanges(SettingsType.Type_string, ElementType.module_name);
										linked.FireChanges(SettingsType.Type_string, ElementType.module_description);
										linked.FireChanges(SettingsType.Type_string, ElementType.module_note);
										linked.FireChanges(SettingsType.Type_string, ElementType.module_documentation);
										linked.FireChanges(SettingsType.Type_int, ElementType.prop_IsEnabled);
									}
								installed.FireChanges(SettingsType.Type_string, ElementType.module_name);
								installed.FireChanges(SettingsType.Type_string, ElementType.module_description);
								installed.FireChanges(SettingsType.Type_string, ElementType.module_note);
								installed.FireChanges(SettingsType.Type_string, ElementType.module_documentation);
								installed.FireChanges(SettingsType.Type_int, ElementType.prop_IsEnabled);
							}
							catch (Exception exBind)
							{
								// A failure while raising notifications is logged and reported
								// with the other errors, and installation of the remaining options
								// continues.
								GlobalSettings.LogFatal(installed.Name, exBind, installed);
								exceptions.Add(installed, exBind.getExMessage());
							}
							TreeListNode? cell = (TreeListNode)curr.node;
							// Sets the image of the module's tree node to index 2, skipping the
							// assignment when it already has it.
							if (cell != null && cell.ImageIndex != 2)
							{
								cell.ImageIndex = cell.SelectImageIndex = 2;
							}
							curr = null;
						}
					}
					if (globalSettings.installedModules.Count != lastInstalledCount)
					{
						// Plugins are only updated when a common plugin set exists.
						if (AppBootstrap.AppState.CommonPlugins != null)
							AppBootstrap.AppState.UpdatePLuginsAfterRemove();
						RefreshLookUpSources();
						installedModulesGrid.RefreshDataSource();
						UpdateButtonStates();
						UpdateModuleLinks();
						RebuildPropertyLinks(true);
						AppBootstrap.RefreshMainFormState();
						ApplyModuleSettings(null, SettingsType.Type_string);
					}
					globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
					if (exceptions.Count > 0)
					{
						string exMessage = GlobalSettings.CommonFields.str_ThereAreExceptions;
						// Lists one line per failed module, as caption and message, under a common
						// heading.
						foreach (var item in exceptions)
						{
							exMessage += System.Environment.NewLine + item.Key.Caption + ": " + item.Value;
						}
						DevExpress.XtraEditors.XtraMessageBox.Show(exMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					exceptions = null;
				}
			}

			// создание ссылок для вновь создаваемых модулей
			Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> globalLinked = settingsBuilder.getPossibleLinks(globalSettings);
			if (globalLinked.Count > 0)
			{
				messageToUser = true;
				ConstructorInstallationWizardForm form3 = new ConstructorInstallationWizardForm();
				form3.RightToLeft = this.RightToLeft;
				TranslateExtendersUi.TranslateForm(form3);
				form3.QuestionIndex = ConstructorInstallationWizardForm.WizardQuestion.link_modules_masses;
				foreach (var link in globalLinked)
				{
					foreach (var item in link.Value)
					{
						// Each option reads as the module's name, the property's name and the
						// target module's name filled into the localized pattern.
						form3.OptionsList.Items.Add(String.Format(ArchiveInformation.str_parameter_in_module, globalSettings.installedModules[link.Key].Name, item.Item2.Property.Name, item.Item3.Name), true);
					}
				}
				if (form3.ShowDialog(this) == DialogResult.OK && form3.OptionsList.CheckedItemsCount > 0)
				{
					List<InstalledModule> modifiedModules = new List<InstalledModule>();
					await RunInBackgroundAsync(() =>
					{
						// Options were added in this same nested enumeration order, so counting
						// optionIndex maps each checked index back to its link tuple.
						int optionIndex = 0;
						foreach (var link in globalLinked)
						{
							InstalledModule module = globalSettings.installedModules[link.Key];
							foreach (var item in link.Value)
							{
								if (form3.OptionsList.CheckedIndices.Contains(optionIndex))
								{
									// The fourth tuple value picks AutoLinkedModules over
									// LinkedModules, and the first gives the slot index to
									// overwrite.
									if (item.Item4) module.AutoLinkedModules[item.Item1] = item.Item3; else module.LinkedModules[item.Item1] = item.Item3;
									if (!modifiedModules.Contains(module))
										modifiedModules.Add(module);
								}
								optionIndex++;
							}
						}
					});
					// Runs only after the background assignment has finished, and only the modules
					// actually changed are passed to ApplyModuleSettings.
					UpdateModuleLinks();
					RebuildPropertyLinks(true);
					AppBootstrap.RefreshMainFormState();
					ApplyModuleSettings(modifiedModules, SettingsType.Type_Link);
				}
			}

			// выдаем сообщения пользователю
			if (messageToUser)
				return null;
			// Reached only when neither wizard was shown, meaning there was nothing to offer.
			return str_CantHelpInformation;
		}

		private async void gridView_Events_KeyDown(object? sender, KeyEventArgs e)
		{
			// Key presses are ignored while the form is busy.
			if (this.isBusy) return;
			if (e.KeyCode == Keys.Enter)
			{
				OpenOptionsForm(ElementType.prop_IsEnabled);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete && !(modulesGridView.SelectedRowsCount == 1 && IsRowValid(modulesGridView, modulesGridView.FocusedRowHandle)))
			{
				await Btn_Remove_ClickAsync(true);
				e.Handled = true;
			}
		}

		private async void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			GridView gridView = (GridView)sender;
			// Only edits in the link-name column are handled here.
			if (gridView.FocusedColumn != linkNameColumn) return;
			int rowHandle = gridView.FocusedRowHandle;
			Classes.InstalledModule mod = (Classes.InstalledModule)gridView.GetRow(rowHandle);
			string name = (string)e.Value;
			// An unchanged name skips the rename and every refresh.
			if (mod.Name != name)
			{
				await RunInBackgroundAsync(() => mod.Name = name);
				AppBootstrap.UpdateModuleControls(mod, true);
				RefreshLookUpSources();
				RebuildPropertyLinks(true);
				AppBootstrap.RefreshMainFormState();
				// Settings are reapplied for every installed module, because others can refer to
				// the renamed one by name.
				ApplyModuleSettings(globalSettings.installedModules.Cast<Classes.InstalledModule>(), SettingsType.Type_Name);
			}
		}
	}
}
