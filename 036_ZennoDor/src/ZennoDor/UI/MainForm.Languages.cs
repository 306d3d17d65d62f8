/*
 * Builds the language menu from XML string files on disk and switches the thread culture to the
 * chosen locale, manages the single shared constructor window, and keeps scheme menu items enabled
 * or disabled according to whether the current scheme was modified. Language state is shared
 * through languageCheckItem and AppBootstrap.AppSettings.SelectedLang: LoadLanguageItems and
 * ApplyLanguage set them, and SetLanguageMenuCaption reads the item. ApplyLanguage expects each
 * languageMenu item before the first group break to carry a Tuple<string, string> tag whose first
 * value is a locale code, the same tag shape LoadLanguageItems reads back from its chosen item.
 * Every constructor helper goes through AppBootstrap.ConstructorWindow, which OpenConstructorForm
 * fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Properties;
using DryIoc;
using ZennoDor.Extenders;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.UI
{
	public partial class MainForm : ZennoDor.UI.CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Works only on the leading run of classicMenu links, stopping at the first link that
        /// begins a group or when the list is empty. Each pass handles the entry at index 0. It
        /// clears the Tag and unhooks OnTogglePanelItemClick before removing the item from
        /// barManager, so the item keeps no handler pointing back at this form.
        /// </summary>
        internal void DetachLinkItems()
        {
            while (this.classicMenu.LinksPersistInfo.Count > 0)
            {
                bool flag = this.classicMenu.LinksPersistInfo[0].BeginGroup;
                if (flag)
                {
                    break;
                }
                this.classicMenu.LinksPersistInfo[0].Item.Tag = null;
                this.classicMenu.LinksPersistInfo[0].Item.ItemClick -= this.OnTogglePanelItemClick;
                this.barManager.Items.Remove(this.classicMenu.LinksPersistInfo[0].Item);
            }
        }
        /// <summary>
        /// This helper and the next three forward to the constructor window only when one is open,
        /// so callers need no null check of their own.
        /// </summary>
        internal void WireConstructorSchemeLookUp()
        {
            bool flag = AppBootstrap.ConstructorWindow != null;
            if (flag)
            {
                AppBootstrap.ConstructorWindow.WireSchemeLookUp();
            }
        }
        internal void SaveConstructorSettings()
        {
            bool flag = AppBootstrap.ConstructorWindow != null;
            if (flag)
            {
                AppBootstrap.ConstructorWindow.SaveSettingsAndRefreshModules();
            }
        }
        internal void LoadConstructorSchemeEditors()
        {
            bool flag = AppBootstrap.ConstructorWindow != null;
            if (flag)
            {
                AppBootstrap.ConstructorWindow.LoadSchemeEditors();
            }
        }
        internal void FinishConstructorSchemeRefresh()
        {
            bool flag = AppBootstrap.ConstructorWindow != null;
            if (flag)
            {
                AppBootstrap.ConstructorWindow.FinishSchemeRefresh();
            }
        }
        /// <summary>
        /// Shows the updater modally unless it is already visible. With autoUpdateCheck false it
        /// always opens. With autoUpdateCheck true it opens only when UpdaterForm.CheckAtStartup is
        /// false.
        /// </summary>
        internal void ShowUpdaterDialog(bool autoUpdateCheck = false)
        {
            bool visible = this.updaterForm.Visible;
            if (!visible)
            {
                bool flag = autoUpdateCheck && UpdaterForm.CheckAtStartup;
                if (!flag)
                {
                    this.updaterForm.ShowDialog(this);
                }
            }
        }
        internal void UpdateSchemeItemsState()
        {
            // An unmodified scheme enables both items. A modified scheme disables discardMenu and
            // leaves applyItem enabled only while HasOnlyDefaultElements returns true.
            this.discardMenu.Enabled = !AppBootstrap.AppSettings.CurrentScheme.WasModified;
            this.applyItem.Enabled = (!AppBootstrap.AppSettings.CurrentScheme.WasModified || AppBootstrap.AppSettings.HasOnlyDefaultElements());
        }
        internal void UpdateSaveItemState()
        {
            this.openSchemeItem.Enabled = AppBootstrap.AppSettings.CurrentScheme.WasModified;
        }
        internal void UpdateOpenItemState()
        {
            this.openSchemeMenu.Enabled = !AppBootstrap.AppSettings.CurrentScheme.WasModified;
        }
        internal void MarkDirty()
        {
            // Only sets the flag; no refresh happens here.
            this.needsRefresh = true;
        }
        /// <summary>
        /// Does nothing unless CheckSecurityRoles passes. It creates the window only when none
        /// exists, so at most one window is tracked in AppBootstrap.ConstructorWindow.
        /// </summary>
        internal void OpenConstructorForm()
        {
            bool flag = this.CheckSecurityRoles();
            if (flag)
            {
                bool flag2 = AppBootstrap.ConstructorWindow != null;
                if (!flag2)
                {
                    ConstructorForm constructorForm = new ConstructorForm
                    {
                        RightToLeft = this.RightToLeft
                    };
                    // The window is translated before it is shown, so its first display already
                    // uses the current language.
                    constructorForm.FormClosed += MainForm.BarDelegates.Instance.ResetFormClosed;
                    constructorForm.TranslateForm();
                    // The window is stored before Show, so any call made while it opens already
                    // sees it through the null-checked helpers above.
                    AppBootstrap.ConstructorWindow = constructorForm;
                    AppBootstrap.ConstructorWindow.Show(this);
                }
            }
        }
        /// <summary>
        /// Has no null check. A constructor window must be open, or this throws
        /// NullReferenceException.
        /// </summary>
        internal static void CloseConstructorForm()
        {
            AppBootstrap.ConstructorWindow.Close();
        }
        internal void ApplyLanguage(string locale)
        {
            // Trimming lets " en " match the tag "en". The match is case-insensitive, so "EN"
            // matches it as well.
            locale = locale.Trim();
            foreach (LinkPersistInfo linkPersistInfo in this.languageMenu.LinksPersistInfo)
            {
                bool beginGroup = linkPersistInfo.BeginGroup;
                if (beginGroup)
                {
                    // Only the links above the first group separator are language entries.
                    break;
                }
                Tuple<string, string> tuple = (Tuple<string, string>)linkPersistInfo.Item.Tag;
                bool flag = string.Compare(locale, tuple.Item1, StringComparison.InvariantCultureIgnoreCase) != 0;
                if (!flag)
                {
                    this.languageCheckItem = (BarCheckItem)linkPersistInfo.Item;
                    AppBootstrap.AppSettings.SelectedLang = locale;
                    // The empty locale maps to the "ru" culture, so a tag of "" selects Russian
                    // formatting and resources. Both culture and UI culture are set, so number
                    // formats and resource lookup change together.
                    CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture((locale == "") ? "ru" : locale);
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                    Thread.CurrentThread.CurrentUICulture = cultureInfo;
                    break;
                }
            }
            // When no menu entry matched and no language was stored before, the raw locale is
            // still saved, so SelectedLang is never left empty after a non-empty call.
            bool flag2 = string.IsNullOrEmpty(AppBootstrap.AppSettings.SelectedLang);
            if (flag2)
            {
                AppBootstrap.AppSettings.SelectedLang = locale;
            }
            this.SetLanguageMenuCaption(locale);
        }
        private void SetLanguageMenuCaption(string locale)
        {
            this.languageMenu.Caption = locale;
            bool flag = this.languageCheckItem == null;
            bool flag2 = !flag;
            if (flag2)
            {
                // A new Bitmap copy is given to the menu, so the menu and the check item do not
                // share one image object.
                this.languageMenu.Glyph = ((this.languageCheckItem.Glyph != null) ? new Bitmap(this.languageCheckItem.Glyph) : null);
                this.languageCheckItem.Checked = true;
            }
            else
            {
                // With no matched item, the menu falls back to the built-in resource glyph and
                // shows only the locale text.
                this.languageMenu.Glyph = Resources.wzk;
            }
        }
        private void LoadLanguageItems()
        {
            BarCheckItem barCheckItem = null;
            bool itemsCreated = false;
            bool exists = new DirectoryInfo(GlobalSettings.intLanguagesFolder).Exists;
            if (exists)
            {
                FileInfo[] files = new DirectoryInfo(GlobalSettings.intLanguagesFolder).GetFiles("AGStrings*.xml");
                try
                {
                    foreach (FileInfo fileInfo in files)
                    {
                        // The two characters at positions 15 and 16 of the file name are
                        // upper-cased to form the language code. A name shorter than 17 characters
                        // throws here, and the outer catch then stops the scan of all remaining
                        // files.
                        string text = fileInfo.Name.Substring(15, 2).ToUpper();
                        bool flag = text.getCultureInfoByTwoLetter() != null;
                        if (flag)
                        {
                            try
                            {
                                XmlDocument xmlDocument = new XmlDocument();
                                try
                                {
                                    xmlDocument.Load(fileInfo.FullName);
                                    XmlElement xmlElement = xmlDocument.SelectSingleNode("/u:AutoGRAPHStrings") as XmlElement;
                                    bool flag2 = xmlElement != null;
                                    if (flag2)
                                    {
                                        XmlElement localeElement = xmlDocument.SelectSingleNode("/u:AutoGRAPHStrings/u:Locale") as XmlElement;
                                        // A missing Locale or Default element only leaves the
                                        // default caption null. The file still produces a menu
                                        // item.
                                        XmlElement xmlElement2 = (localeElement != null) ? localeElement.SelectSingleNode("u:Default") as XmlElement : null;
                                        string attribute = xmlElement.GetAttribute("Caption");
                                        string text2 = (xmlElement2 != null) ? xmlElement2.GetAttribute("DefaultCaption") : null;
                                        BarCheckItem barCheckItem2 = CreateLanguageItem(text, text2, attribute);
                                        itemsCreated = true;
                                        // The comparison is ordinal, so it matches only when the
                                        // resolved Locale is already upper-case. The locale is
                                        // resolved from the current DryIoc scope for each file,
                                        // and IfUnresolved.Throw means a missing registration
                                        // fails the file inside the surrounding try.
                                        bool flag3 = text == DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale;
                                        if (flag3)
                                        {
                                            barCheckItem = barCheckItem2;
                                        }
                                        XmlAttribute attributeNode = xmlElement.GetAttributeNode("Icon");
                                        bool flag4 = attributeNode != null;
                                        if (flag4)
                                        {
                                            try
                                            {
                                                // The Icon attribute holds base64 image bytes. Bad
                                                // base64 or bad image data is logged as a warning
                                                // and leaves the item without a glyph.
                                                MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(attributeNode.Value));
                                                try
                                                {
                                                    Bitmap bitmap = new Bitmap(memoryStream);
                                                    // Only icons that fit in 16×16 are used. A 16×16
                                                    // image is accepted; 32×32 or 16×20 is dropped.
                                                    bool flag5 = bitmap.Width <= 16 && bitmap.Height <= 16;
                                                    if (flag5)
                                                    {
                                                        // The image is copied because a GDI+ bitmap loaded
                                                        // from a stream needs that stream to stay open. The
                                                        // copy stays valid after the stream is disposed in
                                                        // the finally block.
                                                        barCheckItem2.Glyph = new Bitmap(bitmap);
                                                    }
                                                }
                                                finally
                                                {
                                                    bool flag6 = memoryStream != null;
                                                    if (flag6)
                                                    {
                                                        memoryStream.Dispose();
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                GlobalSettings.LogWarn("Ошибка при чтении иконки языка: " + ex.Message, Array.Empty<object>());
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    xmlDocument = null;
                                }
                            }
                            catch (Exception ex2)
                            {
                                GlobalSettings.LogWarn("Ошибка при чтении файла языка: " + ex2.Message, Array.Empty<object>());
                            }
                        }
                    }
                }
                catch (Exception ex3)
                {
                    GlobalSettings.LogWarn("Ошибка при определении доступных языков: " + ex3.Message, Array.Empty<object>());
                }
                // Nothing changes unless at least one file produced an item, so with a missing
                // folder or no valid files the current language settings stay as they are.
                if (itemsCreated)
                {
                    bool flag7 = barCheckItem == null;
                    if (flag7)
                    {
                        // If files produced items but none matched the resolved locale, a separate
                        // item is made for that locale with the built-in glyph.
                        this.languageCheckItem = CreateLanguageItem(DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale, GlobalSettings.CommonFields.str_RebootShellQuestion, "Русский");
                        this.languageCheckItem.Glyph = Resources.wzk;
                    }
                    else
                    {
                        this.languageCheckItem = barCheckItem;
                    }
                    // SelectedLang takes the locale stored as the first tag value of whichever
                    // item was chosen.
                    AppBootstrap.AppSettings.SelectedLang = ((Tuple<string, string>)this.languageCheckItem.Tag).Item1;
                }
            }
        }
        /// <summary>
        /// Returns null when both dates equal DateTime.MinValue. Otherwise it returns one formatted
        /// line per set date, each prefixed by Environment.NewLine and its label, with header used
        /// for Created and created used for Modified. If only Modified is set, the result is just
        /// that one line, because null concatenated with a string gives the string.
        /// </summary>
        private string BuildSchemeInfo(AGScheme scheme, string header, string created)
        {
            string text = null;
            bool flag = scheme.Created != DateTime.MinValue;
            if (flag)
            {
                string text2 = text;
                string str_AccessPasswordCreatedDateFormat = GlobalSettings.CommonFields.str_AccessPasswordCreatedDateFormat;
                string environment_NewLine = Environment.NewLine;
                string text3 = header;
                DateTime created2 = scheme.Created;
                // ToLocalTime treats an Unspecified-kind date as UTC. The full date-time pattern
                // comes from the current culture, so the text follows the language set by
                // ApplyLanguage.
                text = text2 + string.Format(str_AccessPasswordCreatedDateFormat, new object[]
				{
					environment_NewLine,
					text3,
					created2.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo.FullDateTimePattern)
				});
            }
            bool flag2 = scheme.Modified == DateTime.MinValue;
            if (!flag2)
            {
                string text4 = text;
                string str_AccessPasswordCreatedDateFormat2 = GlobalSettings.CommonFields.str_AccessPasswordCreatedDateFormat;
                string environment_NewLine2 = Environment.NewLine;
                string empty = created;
                DateTime modified = scheme.Modified;
                text = text4 + string.Format(str_AccessPasswordCreatedDateFormat2, new object[]
				{
					environment_NewLine2,
					empty,
					modified.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo.FullDateTimePattern)
				});
            }
            return text;
        }
        /// <summary>
        /// Each action removes at most one link, so a tag that appears twice needs two entries in
        /// menuActions.
        /// </summary>
        private void RemoveLanguageEntries(params string[] menuActions)
        {
            foreach (string text in menuActions)
            {
                this.RemoveTaggedLinks(text);
            }
        }
        /// <summary>
        /// Searches the top-level moduleMenu links and one level of sub-menu links. Deeper nesting
        /// is not searched. The first link whose item Tag equals menuAction is removed, and the
        /// method returns right away, so enumeration never continues after a removal.
        /// </summary>
        private void RemoveTaggedLinks(string menuAction)
        {
            foreach (object obj in this.moduleMenu.ItemLinks)
            {
                BarItemLink barItemLink = (BarItemLink)obj;
                // Items whose Tag is not a string are skipped for matching. They may still be
                // sub-menus, which are searched below.
                bool flag = !(barItemLink.Item.Tag is string);
                if (!flag)
                {
                    bool flag2 = (string)barItemLink.Item.Tag == menuAction;
                    if (flag2)
                    {
                        this.moduleMenu.ItemLinks.Remove(barItemLink);
                        return;
                    }
                }
                bool flag3 = !(barItemLink.Item is BarSubItem);
                if (!flag3)
                {
                    BarSubItem barSubItem = (BarSubItem)barItemLink.Item;
                    foreach (object obj2 in barSubItem.ItemLinks)
                    {
                        BarItemLink barItemLink2 = (BarItemLink)obj2;
                        bool flag4 = barItemLink2.Item.Tag is string;
                        if (flag4)
                        {
                            bool flag5 = (string)barItemLink2.Item.Tag == menuAction;
                            if (flag5)
                            {
                                barSubItem.ItemLinks.Remove(barItemLink2);
                                // A sub-menu left empty after the removal is dropped from
                                // moduleMenu too, so no empty submenu remains visible.
                                bool flag6 = barSubItem.ItemLinks.Count == 0;
                                if (flag6)
                                {
                                    this.moduleMenu.ItemLinks.Remove(barItemLink);
                                }
                                return;
                            }
                        }
                    }
                }
            }
        }
        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            // The sender must be a UserLookAndFeel, or the cast throws. The pens are rebuilt from
            // the look and feel that raised the change.
            ZennoDor.UI.Extenders.InstalledModuleExtenders.InitializePens((UserLookAndFeel)sender);
        }
    }
}
