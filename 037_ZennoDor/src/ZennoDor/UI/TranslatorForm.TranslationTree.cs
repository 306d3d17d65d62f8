/*
 * Builds the translator's tree view together with two parallel XML documents: a source document
 * listing what can be translated, and a translation document filled from the current language file
 * when that file loads. Each tree node built here gets a NodeTag that pairs its source element
 * with its translation element and records a count of translatable entries. ApplyImageIndexes then
 * adds up the children's incomplete and untranslated counts and picks the node's icon. A child
 * must be tagged and given its image index before it is added, because the parent's pass casts
 * each child's Tag to NodeTag and reads the counts stored there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using DryIoc;

namespace ZennoDor.UI
{
	public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// firstIncompleteNode is only ever set here, to the settings node, so a caller's value
		/// survives when settings are complete. The returned root's NodeTag count is one for the
		/// settings element plus every count returned by the section builders.
		/// </summary>
		private TreeNode BuildTranslationTree(out XmlDocument sourceDocument, out XmlDocument translationDocument, ref TreeNode firstIncompleteNode)
		{
			AssemblyHolder holder = new AssemblyHolder();
			sourceDocument = new XmlDocument();
			translationDocument = new XmlDocument();
			XmlDocument existingDocument = new XmlDocument();
			try
			{
				existingDocument.Load(currentLanguage.FileName);
			}
			catch
			{
				existingDocument = null;
			}
			holder.Assembly = Assembly.GetExecutingAssembly();
			AssemblyName assemblyName = holder.Assembly.GetName();
			// Both documents start with the same header comment (assembly name, version and a
			// culture's English name). The source side uses a fixed culture, while the translation
			// side uses the locale resolved from the container on the next line.
			sourceDocument.AppendChild(sourceDocument.CreateComment(string.Format(ResourceStrings.Decrypt("", 59061), assemblyName.Name, OtherExtenders.Format(assemblyName.Version), StringExtenders.getCultureInfoByTwoLetter(ResourceStrings.Decrypt("", 61097)).EnglishName)));
			ILocale locale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>();
			translationDocument.AppendChild(translationDocument.CreateComment(string.Format(ResourceStrings.Decrypt("", 59061), assemblyName.Name, OtherExtenders.Format(assemblyName.Version), StringExtenders.getCultureInfoByTwoLetter(locale.Locale).EnglishName)));

			XmlElement sourceRoot = sourceDocument.CreateElement(ResourceStrings.Decrypt("", 61389));
			XmlElement translationRoot = translationDocument.CreateElement(ResourceStrings.Decrypt("", 61389));
			XmlElement existingRoot = existingDocument != null ? existingDocument.SelectSingleNode(ResourceStrings.Decrypt("", 61389)) as XmlElement : null;
			TreeNode rootNode = new TreeNode(sourceRoot.Name, 0, 0);
			int totalCount = 0;

			XmlElement sourceSettings = sourceDocument.CreateElement(ResourceStrings.Decrypt("", 59659));
			XmlElement translationSettings = translationDocument.CreateElement(ResourceStrings.Decrypt("", 59659));
			XmlElement existingSettings = existingRoot != null ? existingRoot.SelectSingleNode(ResourceStrings.Decrypt("", 59659)) as XmlElement : null;
			TreeNode settingsNode = new TreeNode(sourceSettings.Name, 0, 0);
			int settingsCount = 0;
			sourceSettings.SetAttribute(ResourceStrings.Decrypt("", 58997), ResourceStrings.Decrypt("", 59112));
			sourceSettings.SetAttribute(ResourceStrings.Decrypt("", 57929), RightToLeft.No.ToString());
			sourceSettings.SetAttribute(ResourceStrings.Decrypt("", 61751), ResourceStrings.Decrypt("", 60188));
			// Counts the settings element itself as one entry, ahead of whatever the font nodes
			// add.
			totalCount++;
			if (existingSettings != null)
			{
				string nameValue = existingSettings.GetAttribute(ResourceStrings.Decrypt("", 58997));
				if (!string.IsNullOrWhiteSpace(nameValue))
				{
					translationSettings.SetAttribute(ResourceStrings.Decrypt("", 58997), nameValue);
				}
				try
				{
					// Parsing ignores case. An empty or unknown value throws, and the empty catch
					// leaves the attribute unset, so the settings then count as incomplete.
					RightToLeft rightToLeft = (RightToLeft)Enum.Parse(typeof(RightToLeft), existingSettings.GetAttribute(ResourceStrings.Decrypt("", 57929)), true);
					translationSettings.SetAttribute(ResourceStrings.Decrypt("", 57929), rightToLeft.ToString());
				}
				catch
				{
				}
				XmlAttribute imageAttribute = existingSettings.GetAttributeNode(ResourceStrings.Decrypt("", 61751));
				if (imageAttribute != null)
				{
					try
					{
						// The image is kept only if it decodes from Base64 into a bitmap of at
						// most 16x16 pixels. Anything larger or unreadable is silently dropped.
						using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(imageAttribute.Value)))
						{
							Bitmap image = new Bitmap(stream);
							if (image.Width <= 16 && image.Height <= 16)
							{
								translationSettings.SetAttribute(ResourceStrings.Decrypt("", 61751), imageAttribute.Value);
							}
						}
					}
					catch
					{
					}
				}
			}
			// Source settings always carry three attributes. For example, an existing file that
			// supplies only the name gives 1 < 3, which marks settings as the first incomplete
			// node.
			if (sourceSettings.Attributes.Count > translationSettings.Attributes.Count)
			{
				firstIncompleteNode = settingsNode;
			}
			settingsCount += AppendFontNode(sourceSettings, translationSettings, existingSettings, settingsNode, ResourceStrings.Decrypt("", 61052));
			settingsCount += AppendFontNode(sourceSettings, translationSettings, existingSettings, settingsNode, ResourceStrings.Decrypt("", 57897));
			sourceRoot.AppendChild(sourceSettings);
			translationRoot.AppendChild(translationSettings);
			// The tag has to be assigned before ApplyImageIndexes, which casts Tag and would fail
			// on null.
			settingsNode.Tag = new NodeTag(sourceSettings, translationSettings, settingsCount);
			ApplyImageIndexes(settingsNode);
			rootNode.Nodes.Add(settingsNode);
			totalCount += settingsCount;

			ModuleClassFilter filter = new ModuleClassFilter();
			XmlElement sourceStrings = sourceDocument.CreateElement(ResourceStrings.Decrypt("", 58647));
			XmlElement translationStrings = translationDocument.CreateElement(ResourceStrings.Decrypt("", 58647));
			XmlElement existingStrings = existingRoot != null ? existingRoot.SelectSingleNode(ResourceStrings.Decrypt("", 58647)) as XmlElement : null;
			TreeNode stringsNode = new TreeNode(sourceStrings.Name, 0, 0);
			// Only modules that belong to the executing assembly are kept. Sorting by type name
			// gives the module nodes a stable order.
			filter.Modules = new List<ModuleClassInfo>(GlobalSettingsConstructor.availableModules.Where(new Func<ModuleClassInfo, bool>(holder.BelongsToAssembly)));
			filter.Modules.Sort(new ModuleClassInfoByTypeNameComparer());
			int stringsCount = AddFormNodes(sourceStrings, translationStrings, existingStrings, stringsNode, holder.Assembly, new Func<Type, bool>(filter.AcceptsForm), null)
				+ AddControlNodes(sourceStrings, translationStrings, existingStrings, stringsNode, holder.Assembly, new Func<Type, bool>(filter.AcceptsControl), null)
				+ BuildLocalizationNodes(sourceStrings, translationStrings, existingStrings, stringsNode)
				+ AppendFieldNodes(sourceStrings, translationStrings, existingStrings, stringsNode, new CommonFields(), ResourceStrings.Decrypt("", 57734), ResourceStrings.Decrypt("", 57734), 0)
				+ AddModuleNodes(sourceStrings, translationStrings, existingStrings, stringsNode, holder.Assembly, filter.Modules, new Func<Type, ModuleClassInfo, bool>(FilterCache.CharPredicates.MatchesModuleType), existingStrings);
			// An empty strings section is left out of both documents and the tree, even though its
			// builders have already added nodes to stringsNode.
			if (stringsCount > 0)
			{
				sourceRoot.AppendChild(sourceStrings);
				translationRoot.AppendChild(translationStrings);
				stringsNode.Tag = new NodeTag(sourceStrings, translationStrings, stringsCount);
				ApplyImageIndexes(stringsNode);
				rootNode.Nodes.Add(stringsNode);
				totalCount += stringsCount;
			}
			sourceDocument.AppendChild(sourceRoot);
			translationDocument.AppendChild(translationRoot);
			rootNode.Tag = new NodeTag(sourceRoot, translationRoot, totalCount);
			ApplyImageIndexes(rootNode);
			return rootNode;
		}

		private TreeNode BuildRootNode(out XmlDocument sourceDocument, out XmlDocument translationDocument)
		{
			string existingName = null;
			XmlElement existingRoot = null;
			RootBuildState state = new RootBuildState();
			state.Form = this;
			sourceDocument = new XmlDocument();
			translationDocument = new XmlDocument();
			XmlDocument existingDocument = new XmlDocument();
			try
			{
				existingDocument.Load(currentLanguage.FileName);
			}
			catch
			{
				// Unlike BuildTranslationTree, a load failure here returns null. The out documents
				// are still assigned, but they stay empty.
				return null;
			}
			int count = 0;
			state.SourceRoot = sourceDocument.CreateElement(ResourceStrings.Decrypt("", 62301));
			state.TranslationRoot = translationDocument.CreateElement(ResourceStrings.Decrypt("", 62301));
			state.RootNode = new TreeNode(state.SourceRoot.Name, 2, 2);
			// LastChild is used as the root so that a leading declaration or header comment is
			// skipped.
			existingRoot = existingDocument.LastChild as XmlElement;
			if (existingRoot != null)
			{
				existingName = existingRoot.GetAttribute(ResourceStrings.Decrypt("", 59197));
			}
			// The source side gets an empty value, while the translation side copies only a
			// non-blank existing value. The count++ below counts this attribute as one entry.
			state.SourceRoot.SetAttribute(ResourceStrings.Decrypt("", 59197), string.Empty);
			if (!string.IsNullOrWhiteSpace(existingName))
			{
				state.TranslationRoot.SetAttribute(ResourceStrings.Decrypt("", 59197), existingName);
			}
			count++;
			try
			{
				// CountChildNodes runs once per child of the existing root, and state carries the
				// form and both roots so the callback can build into them. Any exception,
				// including a document with no last child, is logged and leaves count at 1.
				count += existingDocument.LastChild.Cast<XmlNode>().Sum(new Func<XmlNode, int>(state.CountChildNodes));
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(ResourceStrings.Decrypt("", 62454) + currentLanguage.ModuleName + ResourceStrings.Decrypt("", 60658) + ex.Message + ResourceStrings.Decrypt("", 58661) + ex.StackTrace, ex, null);
			}
			sourceDocument.AppendChild(state.SourceRoot);
			translationDocument.AppendChild(state.TranslationRoot);
			state.RootNode.Tag = new NodeTag(state.SourceRoot, state.TranslationRoot, count);
			ApplyImageIndexes(state.RootNode);
			return state.RootNode;
		}

		/// <summary>
		/// Works bottom-up from the counts already stored on the direct children, so a child must
		/// be processed before its parent. Each parent's totals cover the child's own state plus
		/// all of the child's descendants.
		/// </summary>
		private void ApplyImageIndexes(TreeNode node)
		{
			int newIndex = 0;
			int translatedCount = 0;
			NodeTag tag = (NodeTag)node.Tag;
			tag.UntranslatedCount = 0;
			tag.IncompleteCount = 0;
			foreach (TreeNode child in node.Nodes)
			{
				NodeTag childTag = (NodeTag)child.Tag;
				tag.IncompleteCount += childTag.IncompleteCount;
				tag.UntranslatedCount += childTag.UntranslatedCount;
				// A child is incomplete when its translation element has fewer attributes than its
				// source element. It is also untranslated when the translation has no attributes,
				// or has exactly one while the source has the attribute checked below. For
				// example, a source with 2 attributes against a translation with 1 is incomplete,
				// and also untranslated if the source has that attribute.
				translatedCount = childTag.TranslatedElement.Attributes.Count;
				if (childTag.SourceElement.Attributes.Count <= translatedCount)
				{
					continue;
				}
				tag.IncompleteCount++;
				if (translatedCount > 1)
				{
					continue;
				}
				if (translatedCount != 0 && !childTag.SourceElement.HasAttribute(ResourceStrings.Decrypt("", 59369)))
				{
					continue;
				}
				tag.UntranslatedCount++;
			}
			int imageIndex = node.ImageIndex;
			// The icon set is laid out in rows of seven. The base index is kept, plus 7 when this
			// node itself is missing attributes, or plus 14 when only its descendants are. For
			// example, index 9 with complete attributes but incomplete children gives 2 + 14 = 16.
			newIndex = imageIndex % 7;
			if (tag.SourceElement.Attributes.Count > tag.TranslatedElement.Attributes.Count)
			{
				newIndex += 7;
			}
			else if (tag.IncompleteCount > 0)
			{
				newIndex += 14;
			}
			if (newIndex == imageIndex)
			{
				return;
			}
			node.SelectedImageIndex = newIndex;
			node.ImageIndex = newIndex;
		}

		/// <summary>
		/// Element names come from the runtime type names of the list and of each item, so every
		/// item must be non-null for its GetType() call. Existing translations are matched by
		/// position, and XmlNodeList's indexer returns null past the end, so extra items simply get
		/// no translation.
		/// </summary>
		private int BuildCollectionNodes(XmlElement sourceParent, XmlElement translationParent, XmlElement existingParent, TreeNode parentNode, IList items)
		{
			int count = 0;
			XmlElement sourceList = sourceParent.OwnerDocument.CreateElement(items.GetType().Name);
			XmlElement translationList = translationParent.OwnerDocument.CreateElement(items.GetType().Name);
			XmlElement existingList = (existingParent != null) ? (existingParent.SelectSingleNode(items.GetType().Name + ResourceStrings.Decrypt("", 62947)) as XmlElement) : null;
			TreeNode listNode = new TreeNode(sourceList.Name + ResourceStrings.Decrypt("", 61149), 0, 0);
			XmlNodeList existingItems = (existingList != null) ? existingList.SelectNodes(ResourceStrings.Decrypt("", 57754)) : null;
			for (int j = 0; j < items.Count; j++)
			{
				object item = items[j];
				XmlElement sourceItem = sourceParent.OwnerDocument.CreateElement(item.GetType().Name);
				XmlElement translationItem = translationParent.OwnerDocument.CreateElement(item.GetType().Name);
				XmlElement existingItem = ((existingItems != null) ? (existingItems[j] as XmlElement) : null);
				TreeNode itemNode = new TreeNode(sourceItem.Name, 6, 6);
				// Items whose ToString() is blank still get an empty element and a tree node, but
				// they add nothing to count.
				if (string.IsNullOrWhiteSpace(item.ToString()) == false)
				{
					sourceItem.SetAttribute(ResourceStrings.Decrypt("", 59476), item.ToString());
					count++;
					if (existingItem != null)
					{
						string attribute = existingItem.GetAttribute(ResourceStrings.Decrypt("", 59476));
						if (!string.IsNullOrWhiteSpace(attribute))
						{
							translationItem.SetAttribute(ResourceStrings.Decrypt("", 59476), attribute);
						}
					}
				}
				sourceList.AppendChild(sourceItem);
				translationList.AppendChild(translationItem);
				itemNode.Tag = new NodeTag(sourceItem, translationItem, 0);
				ApplyImageIndexes(itemNode);
				listNode.Nodes.Add(itemNode);
			}
			if (count > 0)
			{
				// The same marker attribute goes on both sides, and it is set after listNode's
				// items are built, so their attribute counts stay equal.
				sourceList.SetAttribute(ResourceStrings.Decrypt("", 63727), ResourceStrings.Decrypt("", 59798));
				translationList.SetAttribute(ResourceStrings.Decrypt("", 63727), ResourceStrings.Decrypt("", 59798));
				sourceParent.AppendChild(sourceList);
				translationParent.AppendChild(translationList);
				listNode.Tag = new NodeTag(sourceList, translationList, count);
				ApplyImageIndexes(listNode);
				parentNode.Nodes.Add(listNode);
			}
			return count;
		}

		private int BuildCollectionNodesFromList(XmlElement sourceParent, XmlElement translationParent, XmlElement existingParent, TreeNode parentNode, IList items)
		{
			// Passes every argument through unchanged.
			return BuildCollectionNodes(sourceParent, translationParent, existingParent, parentNode, items);
		}
	}
}
