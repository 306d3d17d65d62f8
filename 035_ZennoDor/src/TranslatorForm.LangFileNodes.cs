/*
 * Builds two parallel XML documents, one holding the base-language texts and one holding the
 * translations, plus a TreeView hierarchy that mirrors them, for the main application, an
 * installer plugin and a set of special controls. Each builder first tries to load the user
 * translation file named by wvj.FileName. It then creates matching elements in both documents and
 * copies a translated attribute from the user file only when it exists and is not empty. Every
 * tree node gets a TranslateNodeInfo Tag that pairs its base and translation elements with a count
 * of translatable items, and the overloads return those counts so that parents can sum them.
 * UpdateNodeTranslateStatus rolls the counts up from child Tags, so it has to run bottom-up, after
 * a node's children are attached and tagged.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ZennoDor.Classes;

namespace ZennoDor
{
    /// <summary>
    /// Translation file manager
    /// </summary>
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Builds the treenode for the main application
        /// </summary>
        /// <param name="lang">Base document</param>
        /// <param name="trans">Translation document</param>
        /// <param name="trNode">Found translation node</param>
        /// <returns></returns>
        private TreeNode GetLangFileSubnode(out XmlDocument lang, out XmlDocument trans, ref TreeNode trNode)
        {
            // Starting translated node for the application
            lang = new XmlDocument();
            // The user file is optional. If loading fails for any reason, userFile becomes null,
            // every later user lookup yields null, and the translation document gets its structure
            // without any translated values.
            trans = new XmlDocument();
            XmlDocument userFile = new XmlDocument();
            try
            {
                userFile.Load(wvj.FileName);
            }
            catch
            {
                userFile = null;
            }

            // The entry assembly supplies the name and version written into the header comments,
            // and the version that filters the modules further down.
            Assembly app = Assembly.GetEntryAssembly();
            AssemblyName aName = app.GetName();
            // Each document starts with a comment node, added before any element so that it comes
            // ahead of the root element appended at the end of the method.
            lang.AppendChild(lang.CreateComment(string.Format("{0}", aName.Name, aName.Version.ToString(), CultureInfo.GetCultureInfo(Localization.Langfiles.EmbeddedFilename).EnglishName)));
            trans.AppendChild(trans.CreateComment(string.Format("{0}", aName.Name, aName.Version.ToString(), CultureInfo.GetCultureInfo(ModuleHandler.Instance.lang).EnglishName)));
            // AG_NODE elements become the root elements of both documents, and userNode is the
            // matching element from the user file, or null when there is no file or no such
            // element.
            XmlElement lNode = lang.CreateElement(AG_NODE);
            XmlElement trNode2 = trans.CreateElement(AG_NODE);
            XmlElement userNode = userFile != null ? userFile.SelectSingleNode(AG_NODE) as XmlElement : null;

            //root nodes and treeview
            TreeNode appNode = new TreeNode(lNode.Name, 0, 0);
            // subCount accumulates items for the whole application tree, while subCount1 covers
            // only the AG_ROOT branch and is added into subCount once that branch is finished.
            int subCount = 0;
            XmlElement lNode1 = lang.CreateElement(AG_ROOT);
            XmlElement trNode1 = trans.CreateElement(AG_ROOT);
            XmlElement userNode1 = userNode != null ? userNode.SelectSingleNode(AG_ROOT) as XmlElement : null;
            TreeNode appNode1 = new TreeNode(lNode1.Name, 0, 0);
            int subCount1 = 0;

            //self translation attributes
            lNode1.SetAttribute(AG_UID, AG_ROOTUID);
            lNode1.SetAttribute(AG_RIGHTTOLEFT, RightToLeft.No.ToString());
            lNode1.SetAttribute(AG_ICON, "AutoGRAPH Application");
            subCount++;

            //translation element
            if (userNode1 != null)
            {
                // The uid is copied only when the user file holds a non-empty value, so a blank
                // uid leaves the translation with one attribute fewer than the base element.
                string uid = userNode1.GetAttribute(AG_UID);
                if (!string.IsNullOrEmpty(uid))
                {
                    trNode1.SetAttribute(AG_UID, uid);
                }
                RightToLeft result;
                try
                {
                    // The value is parsed case-insensitively. A missing attribute reads as an
                    // empty string, which makes Enum.Parse throw; the exception is swallowed and
                    // the attribute stays absent, so the root counts as untranslated.
                    result = (RightToLeft)Enum.Parse(typeof(RightToLeft), userNode1.GetAttribute(AG_RIGHTTOLEFT), true);
                    trNode1.SetAttribute(AG_RIGHTTOLEFT, result.ToString());
                }
                catch { }
                // The icon must be base64 that decodes to a loadable bitmap no larger than 16 by
                // 16 pixels. For example, a 32 by 16 image is rejected, and so is text that is not
                // valid base64.
                XmlAttribute p = userNode1.GetAttributeNode(AG_ICON);
                if (p != null)
                {
                    try
                    {
                        using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(p.Value)))
                        {
                            Bitmap img = new Bitmap(stream);
                            if (img.Width <= 16 && img.Height <= 16)
                            {
                                trNode1.SetAttribute(AG_ICON, p.Value);
                            }
                        }
                    }
                    catch { }
                }
            }

            //select the root node if it is not translated
            if (lNode1.Attributes.Count > trNode1.Attributes.Count)
            {
                trNode = appNode1;
            }

            //options
            subCount1 += GetLangFileSubnode(lNode1, trNode1, userNode1, appNode1, AG_OPTIONS);

            //about menu
            subCount1 += GetLangFileSubnode(lNode1, trNode1, userNode1, appNode1, AG_ABOUTMENU);

            // Elements are attached and the Tag set only after all children exist, because
            // UpdateNodeTranslateStatus reads every child's Tag and attribute counts.
            lNode.AppendChild(lNode1);
            trNode2.AppendChild(trNode1);
            appNode1.Tag = new TranslateNodeInfo(lNode1, trNode1, subCount1);
            UpdateNodeTranslateStatus(appNode1);
            appNode.Nodes.Add(appNode1);
            subCount += subCount1;

            //application parts
            XmlElement appLang = lang.CreateElement(AG_APPLICATION);
            XmlElement appTrans = trans.CreateElement(AG_APPLICATION);
            XmlElement appUser = userNode != null ? userNode.SelectSingleNode(AG_APPLICATION) as XmlElement : null;
            TreeNode appPartsNode = new TreeNode(appLang.Name, 0, 0);
            // Only modules whose InformationalVersion string equals the entry assembly's version
            // string are included. Sorting by type name keeps their order in the tree and in the
            // documents stable between runs.
            List<ModuleClassInfo> modules = ModuleHandler.Instance.availableModules.Where(m => m.InformationalVersion == app.GetName().Version.ToString()).ToList();
            modules.Sort(new ModuleClassInfoByTypeNameComparer());
            // Five sources fill the application-parts branch, among them the entry assembly, the
            // executing assembly under the AG_SHELL name with image index 0, and the filtered
            // module list; their item counts are summed.
            int appSubCount = GetLangFileSubnode(appLang, appTrans, appUser, appPartsNode, app) +
                              GetLangFileAssemblySubnode(appLang, appTrans, appUser, appPartsNode, app) +
                              GetLangFileSubnode(appLang, appTrans, appUser, appPartsNode) +
                              GetLangFileSubnode(appLang, appTrans, appUser, appPartsNode, (object)Assembly.GetExecutingAssembly(), AG_SHELL, AG_SHELL, 0) +
                              GetLangFileSubnode(appLang, appTrans, appUser, appPartsNode, modules);
            // The application-parts branch is attached only when at least one item was found;
            // otherwise its elements and tree node are dropped.
            if (appSubCount > 0)
            {
                lNode.AppendChild(appLang);
                trNode2.AppendChild(appTrans);
                appPartsNode.Tag = new TranslateNodeInfo(appLang, appTrans, appSubCount);
                UpdateNodeTranslateStatus(appPartsNode);
                appNode.Nodes.Add(appPartsNode);
                subCount += appSubCount;
            }

            //translate each form declared in the assembly
            {
                // Only non-abstract classes that carry AutoGRAPHFormAttribute directly are picked,
                // since IsDefined is called with inherit set to false.
                Type[] forms = app.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.IsDefined(typeof(AutoGRAPHFormAttribute), false)).ToArray();
                if (forms.Length > 0)
                {
                    //form info nodes
                    XmlElement fLang = lang.CreateElement(AG_FORMS);
                    XmlElement fTrans = trans.CreateElement(AG_FORMS);
                    XmlElement fUser = userNode != null ? userNode.SelectSingleNode(AG_FORMS) as XmlElement : null;
                    TreeNode formInfo = new TreeNode(fLang.Name, 0, 0);
                    int fItemsCount = 0;
                    foreach (Type formType in forms)
                    {
                        // Each form type is instantiated with Activator.CreateInstance, so it
                        // needs a public parameterless constructor. This loop is not inside a try,
                        // so a constructor that throws ends the whole build.
                        fItemsCount += GetLangFileSubnode(fLang, fTrans, fUser, formInfo, Activator.CreateInstance(formType), formType.Name, formType.Name, 2);
                    }

                    if (fItemsCount > 0)
                    {
                        try
                        {
                            lNode.AppendChild(fLang);
                            trNode2.AppendChild(fTrans);
                            formInfo.Tag = new TranslateNodeInfo(fLang, fTrans, fItemsCount);
                            UpdateNodeTranslateStatus(formInfo);
                            appNode.Nodes.Add(formInfo);
                            subCount += fItemsCount;
                        }
                        catch (Exception)
                        {
                            //ignore
                        }
                    }
                }
            }

            //root nodes
            lang.AppendChild(lNode);
            trans.AppendChild(trNode2);

            //update translation counters
            appNode.Tag = new TranslateNodeInfo(lNode, trNode2, subCount);
            UpdateNodeTranslateStatus(appNode);
            return appNode;
        }

        /// <summary>
        /// Creates the translation tree node for the installer plugin.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="trans">The trans.</param>
        /// <returns></returns>
        private TreeNode GetLangFileSubnode(out XmlDocument lang, out XmlDocument trans)
        {
            // Starting translated node for the application
            lang = new XmlDocument();
            // Same document setup as for the main application, but every element sits under a root
            // named by wvj.Name.
            trans = new XmlDocument();

            // A user file that fails to load becomes null, which only means that no translations
            // are copied.
            XmlDocument userFile = new XmlDocument();
            try
            {
                userFile.Load(wvj.FileName);
            }
            catch
            {
                userFile = null;
            }

            //root nodes
            XmlElement lNode = lang.CreateElement(wvj.Name);
            XmlElement trNode = trans.CreateElement(wvj.Name);
            XmlElement userNode = userFile != null ? userFile.SelectSingleNode(wvj.Name) as XmlElement : null;
            TreeNode appNode = new TreeNode(lNode.Name, 0, 0);
            ModuleClassInfoByTypeNameComparer comparer = new ModuleClassInfoByTypeNameComparer();

            // When the modules folder is missing, or no .aui file passes IsInstallerFile, the bare
            // node is returned with no Tag set and both documents left with no root element.
            DirectoryInfo modulesDir = new DirectoryInfo(GlobalSettings.modulesFolder);
            if (!modulesDir.Exists)
            {
                return appNode;
            }

            FileInfo installerAssemblyFile = modulesDir.GetFiles("*.aui").FirstOrDefault(IsInstallerFile);
            if (installerAssemblyFile == null)
            {
                return appNode;
            }

            int appSubCount = 0;
            try
            {
                // Any failure while loading the installer assembly or building its subnodes is
                // logged and leaves appSubCount at 0. This holds even if some subnodes had already
                // been added to appNode before the exception.
                Assembly moduleAssembly = Assembly.LoadFrom(installerAssemblyFile.FullName);
                AssemblyName aName = moduleAssembly.GetName();

                //roots
                lang.AppendChild(lang.CreateComment(string.Format("{0}", aName.Name, aName.Version.ToString(), CultureInfo.GetCultureInfo(Localization.Langfiles.EmbeddedFilename).EnglishName)));
                trans.AppendChild(trans.CreateComment(string.Format("{0}", aName.Name, aName.Version.ToString(), CultureInfo.GetCultureInfo(ModuleHandler.Instance.lang).EnglishName)));

                // Modules are filtered against the installer assembly's version, not the entry
                // assembly's, and are sorted with the same type-name comparer.
                List<ModuleClassInfo> modules = ModuleHandler.Instance.availableModules.Where(m => m.InformationalVersion == moduleAssembly.GetName().Version.ToString()).ToList();
                modules.Sort(comparer);

                //application translation nodes for the installer
                appSubCount = GetLangFileSubnode(lNode, trNode, userNode, appNode, moduleAssembly) +
                              GetLangFileAssemblySubnode(lNode, trNode, userNode, appNode, moduleAssembly) +
                              GetLangFileSubnode(lNode, trNode, userNode, appNode, modules);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(string.Concat(new string[] { @"Failed to load installer", wvj.Name, @"with error", ex.Message, @"trace", ex.StackTrace }), ex, null);
            }

            // The root elements are appended even after a failure, so the returned node always has
            // documents and a Tag to show.
            lang.AppendChild(lNode);
            trans.AppendChild(trNode);

            //update translation counters
            appNode.Tag = new TranslateNodeInfo(lNode, trNode, appSubCount);
            UpdateNodeTranslateStatus(appNode);
            return appNode;
        }

        /// <summary>
        /// Creates the translation tree node for the special controls.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="trans">The trans.</param>
        /// <returns></returns>
        private TreeNode GetLangFileSubnodeChart(out XmlDocument lang, out XmlDocument trans)
        {
            // Starting translated node for the application
            lang = new XmlDocument();
            trans = new XmlDocument();

            // Unlike the other builders, this one returns null when the user file cannot be
            // loaded, leaving lang and trans as empty new documents.
            XmlDocument userFile = new XmlDocument();
            try
            {
                userFile.Load(wvj.FileName);
            }
            catch
            {
                return null;
            }

            int subCount = 0;
            XmlElement lNode = lang.CreateElement(AG_SPECIALCONTROLS);
            XmlElement trNode = trans.CreateElement(AG_SPECIALCONTROLS);
            // This node uses image index 2, so UpdateNodeTranslateStatus shifts it to 9 or 16 when
            // items are missing.
            TreeNode specialNode = new TreeNode(lNode.Name, 2, 2);
            string userValue = null;
            // AG_SPECIALKEY is read from the user file's document element. The base element always
            // gets the attribute, and the translation gets it only when the user value is not
            // empty; it counts as one item.
            XmlElement userRoot = userFile.DocumentElement as XmlElement;
            if (userRoot != null)
            {
                userValue = userRoot.GetAttribute(AG_SPECIALKEY);
            }
            lNode.SetAttribute(AG_SPECIALKEY, string.Empty);
            if (!string.IsNullOrEmpty(userValue))
            {
                trNode.SetAttribute(AG_SPECIALKEY, userValue);
            }
            subCount++;

            try
            {
                // Every child of the user file's document element is passed through a cast with
                // as, so comments and text nodes arrive as null. A file with no document element
                // throws here, and that exception is caught and logged.
                subCount += userFile.DocumentElement.Cast<XmlNode>().Sum(node => GetLangFileSubnode(lNode, trNode, node as XmlElement, specialNode));
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(string.Concat(new string[] { @"Failed to load installer", wvj.Name, @"with error", ex.Message, @"trace", ex.StackTrace }), ex, null);
            }

            lang.AppendChild(lNode);
            trans.AppendChild(trNode);
            specialNode.Tag = new TranslateNodeInfo(lNode, trNode, subCount);
            UpdateNodeTranslateStatus(specialNode);
            return specialNode;
        }

        /// <summary>
        /// Recounts the untranslated items of a node and sets its image.
        /// </summary>
        /// <param name="node">The node.</param>
        private void UpdateNodeTranslateStatus(TreeNode node)
        {
            // Both this node's Tag and every child's Tag must be a TranslateNodeInfo, or the casts
            // throw.
            TranslateNodeInfo info = (TranslateNodeInfo)node.Tag;
            // The totals are reset first, so calling this again after an edit recounts instead of
            // adding on top of the old values.
            info.Missing = info.Empty = 0;
            foreach (TreeNode child in node.Nodes)
            {
                TranslateNodeInfo childInfo = (TranslateNodeInfo)child.Tag;
                // Children's totals are summed as they stand, so children have to be updated
                // before their parent for the roll-up to be correct.
                info.Missing += childInfo.Missing;
                info.Empty += childInfo.Empty;
                // A child is missing when its base element has more attributes than its
                // translation. It is also empty when the translation has no attributes, or has one
                // while the base has AG_NAME. For example, a grid column with name, header and
                // tooltip but only the copied name translated has 3 against 1 and counts as
                // missing and empty; with the header translated as well it has 3 against 2 and
                // counts only as missing.
                int transCount = childInfo.Trans.Attributes.Count;
                if (childInfo.Lang.Attributes.Count > transCount)
                {
                    info.Missing++;
                    if (transCount <= 1)
                    {
                        if (transCount == 0 || childInfo.Lang.HasAttribute(AG_NAME))
                        {
                            info.Empty++;
                        }
                    }
                }
            }

            // Images come in blocks of 7, and the remainder keeps the node kind. Seven is added
            // when the node's own element is untranslated, or 14 when only descendants are
            // missing. For example, image 6 with its own text untranslated becomes 13; once
            // translated, 13 mod 7 gives 6 again.
            int imageIndex = node.ImageIndex % 7;
            if (info.Lang.Attributes.Count > info.Trans.Attributes.Count)
            {
                imageIndex += 7;
            }
            else if (info.Missing > 0)
            {
                imageIndex += 14;
            }

            // The image is written only when it changes, which avoids needless TreeView updates.
            if (imageIndex != node.ImageIndex)
            {
                node.ImageIndex = imageIndex;
                node.SelectedImageIndex = imageIndex;
            }
        }

        /// <summary>
        /// Adds a list of items to the translation nodes.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="trans">The trans.</param>
        /// <param name="userNode">The user node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="columns">The columns.</param>
        /// <returns></returns>
        private int GetLangFileColumnsSubnode(XmlElement lang, XmlElement trans, XmlElement userNode, TreeNode parentNode, IList columns)
        {
            // The container element is named after the list's runtime type and each item after its
            // own runtime type. User items are matched by position: the i-th AG_LISTITEM provides
            // the translation for the i-th entry.
            int colSubCount = 0;
            XmlElement colLang = lang.OwnerDocument.CreateElement(columns.GetType().Name);
            XmlElement colTrans = trans.OwnerDocument.CreateElement(columns.GetType().Name);
            XmlElement colUser = userNode != null ? userNode.SelectSingleNode(string.Concat(columns.GetType().Name, AG_LISTPATH)) as XmlElement : null;
            TreeNode colNodeLang = new TreeNode(string.Concat(colLang.Name, AG_LISTLABEL), 0, 0);
            XmlNodeList list = colUser != null ? colUser.SelectNodes(AG_LISTITEM) : null;

            for (int i = 0, iT = columns.Count; i < iT; i++)
            {
                object col = columns[i];
                XmlElement colNodeData = lang.OwnerDocument.CreateElement(col.GetType().Name);
                XmlElement colNodeDataT = trans.OwnerDocument.CreateElement(col.GetType().Name);
                // XmlNodeList returns null for an index past its end, so entries beyond what the
                // user file holds get no translation, and reordered entries pick up the wrong
                // translation.
                XmlElement userColNode = list != null ? list[i] as XmlElement : null;
                TreeNode colNode = new TreeNode(colNodeData.Name, 6, 6);    //tag data configures the treenode and make the node translatable

                //check column values
                if (!string.IsNullOrEmpty(col.ToString()))
                {
                    colNodeData.SetAttribute(AG_HEADERTEXT, col.ToString());
                    colSubCount++;

                    //translation
                    if (userColNode != null)
                    {
                        string t = userColNode.GetAttribute(AG_HEADERTEXT);
                        if (!string.IsNullOrEmpty(t))
                        {
                            colNodeDataT.SetAttribute(AG_HEADERTEXT, t);
                        }
                    }
                }

                colLang.AppendChild(colNodeData);
                colTrans.AppendChild(colNodeDataT);
                // Leaf entries carry a count of 0, but the Tag is still required because the
                // parent's status update reads it.
                colNode.Tag = new TranslateNodeInfo(colNodeData, colNodeDataT, 0);
                UpdateNodeTranslateStatus(colNode);
                colNodeLang.Nodes.Add(colNode);
            }

            // The container is attached only when at least one entry had text. AG_NAME is set on
            // both sides, so the container itself never counts as untranslated.
            if (colSubCount > 0)
            {
                colLang.SetAttribute(AG_NAME, AG_LISTNAME);
                colTrans.SetAttribute(AG_NAME, AG_LISTNAME);
                lang.AppendChild(colLang);
                trans.AppendChild(colTrans);
                colNodeLang.Tag = new TranslateNodeInfo(colLang, colTrans, colSubCount);
                UpdateNodeTranslateStatus(colNodeLang);
                parentNode.Nodes.Add(colNodeLang);
            }

            return colSubCount;
        }

        /// <summary>
        /// Adds a list of items.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="trans">The trans.</param>
        /// <param name="userNode">The user node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="columns">The columns.</param>
        /// <returns></returns>
        private int GetLangFileSubnode(XmlElement lang, XmlElement trans, XmlElement userNode, TreeNode parentNode, IList columns)
        {
            // Forwards an arbitrary list to the shared positional routine, so the generic list
            // format is produced in one place only.
            return GetLangFileColumnsSubnode(lang, trans, userNode, parentNode, columns);
        }

        /// <summary>
        /// Adds the list view columns.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="trans">The trans.</param>
        /// <param name="userNode">The user node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="columns">The columns.</param>
        /// <param name="groups">The groups.</param>
        /// <returns></returns>
        private int GetLangFileSubnode(XmlElement lang, XmlElement trans, XmlElement userNode, TreeNode parentNode, ListView.ColumnHeaderCollection columns, ListViewGroupCollection groups)
        {
            // Columns and groups are handled in two independent passes with the same positional
            // matching, each using its own path and item names, and each attached only when it
            // found text. For example, three titled columns and no headed groups return 3 and add
            // only the columns branch.
            int subtotal = 0;

            int colSubCount = 0;
            XmlElement colLang = lang.OwnerDocument.CreateElement(columns.GetType().Name);
            XmlElement colTrans = trans.OwnerDocument.CreateElement(columns.GetType().Name);
            XmlElement colUser = userNode != null ? userNode.SelectSingleNode(string.Concat(columns.GetType().Name, AG_COLUMNSPATH)) as XmlElement : null;
            TreeNode colNodeLang = new TreeNode(string.Concat(colLang.Name, AG_COLUMNSLABEL), 0, 0);
            XmlNodeList list = colUser != null ? colUser.SelectNodes(AG_COLUMNITEM) : null;

            for (int i = 0, iT = columns.Count; i < iT; i++)
            {
                ColumnHeader col = columns[i];
                XmlElement colNodeData = lang.OwnerDocument.CreateElement(col.GetType().Name);
                XmlElement colNodeDataT = trans.OwnerDocument.CreateElement(col.GetType().Name);
                // As with generic lists, a column's translation is taken from the user item at the
                // same index, so matching depends on column order.
                XmlElement userColNode = list != null ? list[i] as XmlElement : null;
                TreeNode colNode = new TreeNode(colNodeData.Name, 6, 6);    //tag data configures the treenode and make the node translatable

                //check column values
                if (!string.IsNullOrEmpty(col.Text))
                {
                    colNodeData.SetAttribute(AG_HEADERTEXT, col.Text);
                    colSubCount++;

                    //translation
                    if (userColNode != null)
                    {
                        string t = userColNode.GetAttribute(AG_HEADERTEXT);
                        if (!string.IsNullOrEmpty(t))
                        {
                            colNodeDataT.SetAttribute(AG_HEADERTEXT, t);
                        }
                    }
                }

                colLang.AppendChild(colNodeData);
                colTrans.AppendChild(colNodeDataT);
                colNode.Tag = new TranslateNodeInfo(colNodeData, colNodeDataT, 0);
                UpdateNodeTranslateStatus(colNode);
                colNodeLang.Nodes.Add(colNode);
            }

            if (colSubCount > 0)
            {
                colLang.SetAttribute(AG_NAME, AG_COLUMNSNAME);
                colTrans.SetAttribute(AG_NAME, AG_COLUMNSNAME);
                lang.AppendChild(colLang);
                trans.AppendChild(colTrans);
                colNodeLang.Tag = new TranslateNodeInfo(colLang, colTrans, colSubCount);
                UpdateNodeTranslateStatus(colNodeLang);
                parentNode.Nodes.Add(colNodeLang);
            }

            int grpSubCount = 0;
            XmlElement grpLang = lang.OwnerDocument.CreateElement(groups.GetType().Name);
            XmlElement grpTrans = trans.OwnerDocument.CreateElement(groups.GetType().Name);
            XmlElement grpUser = userNode != null ? userNode.SelectSingleNode(string.Concat(groups.GetType().Name, AG_GROUPSPATH)) as XmlElement : null;
            TreeNode grpNodeLang = new TreeNode(string.Concat(grpLang.Name, AG_GROUPSLABEL), 0, 0);
            XmlNodeList grpLst = grpUser != null ? grpUser.SelectNodes(AG_GROUPITEM) : null;

            for (int i = 0, iT = groups.Count; i < iT; i++)
            {
                // Groups use their Header as the text, and each group gets its own positional user
                // item from grpLst.
                ListViewGroup group = groups[i];
                XmlElement colNodeData = lang.OwnerDocument.CreateElement(group.GetType().Name);
                XmlElement colNodeDataT = trans.OwnerDocument.CreateElement(group.GetType().Name);
                XmlElement userGrpNode = grpLst != null ? grpLst[i] as XmlElement : null;
                TreeNode colNode = new TreeNode(colNodeData.Name, 6, 6);    //tag data configures the treenode and make the node translatable

                //check group values
                if (!string.IsNullOrEmpty(group.Header))
                {
                    colNodeData.SetAttribute(AG_HEADERTEXT, group.Header);
                    grpSubCount++;

                    //translation
                    if (userGrpNode != null)
                    {
                        string t = userGrpNode.GetAttribute(AG_HEADERTEXT);
                        if (!string.IsNullOrEmpty(t))
                        {
                            colNodeDataT.SetAttribute(AG_HEADERTEXT, t);
                        }
                    }
                }

                grpLang.AppendChild(colNodeData);
                grpTrans.AppendChild(colNodeDataT);
                colNode.Tag = new TranslateNodeInfo(colNodeData, colNodeDataT, 0);
                UpdateNodeTranslateStatus(colNode);
                grpNodeLang.Nodes.Add(colNode);
            }

            // A groups branch with no headed group is dropped, in the same way as an empty columns
            // branch.
            if (grpSubCount > 0)
            {
                grpLang.SetAttribute(AG_NAME, AG_GROUPSNAME);
                grpTrans.SetAttribute(AG_NAME, AG_GROUPSNAME);
                lang.AppendChild(grpLang);
                trans.AppendChild(grpTrans);
                grpNodeLang.Tag = new TranslateNodeInfo(grpLang, grpTrans, grpSubCount);
                UpdateNodeTranslateStatus(grpNodeLang);
                parentNode.Nodes.Add(grpNodeLang);
            }

            subtotal = colSubCount + grpSubCount;
            return subtotal;
        }

        /// <summary>
        /// Adds the data grid view columns.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="trans">The trans.</param>
        /// <param name="userNode">The user node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="columns">The columns.</param>
        /// <returns></returns>
        private int GetLangFileSubnode(XmlElement lang, XmlElement trans, XmlElement userNode, TreeNode parentNode, DataGridViewColumnCollection columns)
        {
            // Columns are matched to the user file by type name and Name through the AG_NAMEPATH
            // path, so order does not matter. Columns with no Name, or with neither header nor
            // tooltip text, are skipped.
            int subtotal = 0;
            foreach (DataGridViewColumn col in columns)
            {
                if (string.IsNullOrEmpty(col.Name))
                {
                    continue;
                }

                //check column values if any are available
                if (string.IsNullOrEmpty(col.HeaderText) && string.IsNullOrEmpty(col.ToolTipText))
                {
                    continue;
                }

                XmlElement colNodeData = lang.OwnerDocument.CreateElement(col.GetType().Name);
                XmlElement colNodeDataT = trans.OwnerDocument.CreateElement(col.GetType().Name);
                XmlElement userColNode = userNode != null ? userNode.SelectSingleNode(string.Concat(col.GetType().Name, AG_NAMEPATH_START, col.Name, AG_NAMEPATH_END)) as XmlElement : null;
                TreeNode colNode = new TreeNode(string.Concat(colNodeData.Name, AG_NAMESEPARATOR, col.Name), 6, 6);   //tag data configures the treenode and make the node translatable

                // AG_NAME is copied to both sides, so the translation starts with one attribute.
                // Each column counts as one item whether it has a header, a tooltip or both.
                colNodeData.SetAttribute(AG_NAME, col.Name);
                colNodeDataT.SetAttribute(AG_NAME, col.Name);
                subtotal++;

                if (!string.IsNullOrEmpty(col.HeaderText))
                {
                    colNodeData.SetAttribute(AG_HEADERTEXT, col.HeaderText);
                    if (userColNode != null)
                    {
                        string p = userColNode.GetAttribute(AG_HEADERTEXT);
                        if (!string.IsNullOrEmpty(p))
                        {
                            colNodeDataT.SetAttribute(AG_HEADERTEXT, p);
                        }
                    }
                }

                // A tooltip is added only when the column has one, and the translated tooltip is
                // copied only when the user value is not empty.
                if (!string.IsNullOrEmpty(col.ToolTipText))
                {
                    colNodeData.SetAttribute(AG_TOOLTIP, col.ToolTipText);
                    if (userColNode != null)
                    {
                        string g = userColNode.GetAttribute(AG_TOOLTIP);
                        if (!string.IsNullOrEmpty(g))
                        {
                            colNodeDataT.SetAttribute(AG_TOOLTIP, g);
                        }
                    }
                }

                lang.AppendChild(colNodeData);
                trans.AppendChild(colNodeDataT);
                colNode.Tag = new TranslateNodeInfo(colNodeData, colNodeDataT, 0);
                UpdateNodeTranslateStatus(colNode);
                parentNode.Nodes.Add(colNode);
            }

            return subtotal;
        }

        /// <summary>
        /// Adds the grid bands and their columns
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="trans">The trans.</param>
        /// <param name="userNode">The user node.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="columns">The columns.</param>
        /// <returns></returns>
        private int GetLangFileSubnode(XmlElement lang, XmlElement trans, XmlElement userNode, TreeNode parentNode, DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection columns)
        {
            // Bands are matched by type name and Name, and unnamed bands are skipped. Each band's
            // own columns are processed first, positionally, into the band's elements and tree
            // node.
            int subtotal = 0;
            foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand col in columns)
            {
                if (string.IsNullOrEmpty(col.Name))
                {
                    continue;
                }

                XmlElement colNodeData = lang.OwnerDocument.CreateElement(col.GetType().Name);
                XmlElement colNodeDataT = trans.OwnerDocument.CreateElement(col.GetType().Name);
                XmlElement colUserNode = userNode != null ? userNode.SelectSingleNode(string.Concat(col.GetType().Name, AG_NAMEPATH_START, col.Name, AG_NAMEPATH_END)) as XmlElement : null;
                TreeNode colNode = new TreeNode(string.Concat(colNodeData.Name, AG_NAMESEPARATOR, col.Name), 6, 6);   //tag data configures the treenode and make the node translatable

                int childSubTotal = GetLangFileColumnsSubnode(colNodeData, colNodeDataT, colUserNode, colNode, col.Columns);

                bool isEmpty = string.IsNullOrEmpty(col.Caption) && string.IsNullOrEmpty(col.ToolTip);

                // A band is dropped only when it has no caption, no tooltip and no translatable
                // columns. The child elements and nodes already built for it are then discarded
                // along with it.
                if (isEmpty && childSubTotal == 0)
                {
                    continue;
                }

                colNodeData.SetAttribute(AG_NAME, col.Name);
                colNodeDataT.SetAttribute(AG_NAME, col.Name);

                // A band with only translatable columns gets AG_NAME but is not counted as an item
                // itself.
                if (!isEmpty)
                {
                    subtotal++;
                    if (!string.IsNullOrEmpty(col.Caption))
                    {
                        colNodeData.SetAttribute(AG_HEADERTEXT, col.Caption);
                        if (colUserNode != null)
                        {
                            string p = colUserNode.GetAttribute(AG_HEADERTEXT);
                            if (!string.IsNullOrEmpty(p))
                            {
                                colNodeDataT.SetAttribute(AG_HEADERTEXT, p);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(col.ToolTip))
                    {
                        colNodeData.SetAttribute(AG_TOOLTIP, col.ToolTip);
                        if (colUserNode != null)
                        {
                            string p = colUserNode.GetAttribute(AG_TOOLTIP);
                            if (!string.IsNullOrEmpty(p))
                            {
                                colNodeDataT.SetAttribute(AG_TOOLTIP, p);
                            }
                        }
                    }
                }

                lang.AppendChild(colNodeData);
                trans.AppendChild(colNodeDataT);
                // The band's Tag holds only its columns' count. The returned subtotal adds that
                // count to one for each captioned band: for example, a captioned band with two
                // titled columns adds 3.
                colNode.Tag = new TranslateNodeInfo(colNodeData, colNodeDataT, childSubTotal);
                UpdateNodeTranslateStatus(colNode);
                parentNode.Nodes.Add(colNode);
                subtotal += childSubTotal;
            }

            return subtotal;
        }
    }
}
