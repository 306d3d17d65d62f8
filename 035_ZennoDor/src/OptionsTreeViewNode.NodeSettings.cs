using System.Collections.Generic;
using GarraTix;
using ZennoDor.Extenders;

namespace ZennoDor
{
    public partial class OptionsTreeViewNode
    {
        /// <summary>
        /// The scheme's node (not the options window's copy): fills Settings slot by slot from the node or its nearest
        /// parent that has a value, sets Use (the node's own slot holds a value) and the owner of the node's own slot,
        /// and for an element its own settings.
        /// </summary>
        public void setSettings(ElementNode node, bool setUseAndSettingsOwnerNodeOnly = false)
        {
            if (node == null || Type != SettingsType.Common && Type != SettingsType.Individual)
                return;
            bool common = Type == SettingsType.Common;

            ElementNode root = node;
            while (root.Parent is ElementNode parent)
                root = parent;

            IAutoGRAPHSettings[] template = GroupSettingsOf(root, common);
            IAutoGRAPHSettings[] tempSettings = null;
            ElementNode settingsOwner = node;
            if (template != null)
            {
                tempSettings = new IAutoGRAPHSettings[template.Length];
                for (int i = 0; i < template.Length; i++)
                {
                    IAutoGRAPHSettings[] ownerSettings;
                    ElementNode owner = node;
                    while (true)
                    {
                        ownerSettings = GroupSettingsOf(owner, common);
                        if (ownerSettings != null && i < ownerSettings.Length && ownerSettings[i] != null)
                            break;
                        if (!(owner.Parent is ElementNode ownerParent))
                            break;
                        owner = ownerParent;
                    }
                    if (ownerSettings != null && i < ownerSettings.Length)
                        tempSettings[i] = ownerSettings[i];
                    if (i == SettingsArrayIndex)
                        settingsOwner = owner;
                }
            }

            IAutoGRAPHSettings[] own = GroupSettingsOf(node, common);
            Use = own != null && SettingsArrayIndex < own.Length && own[SettingsArrayIndex] != null;
            SettingsOwnerElementNode = settingsOwner;
            if (setUseAndSettingsOwnerNodeOnly)
                return;
            Settings = tempSettings.CloneObject();

            ElementSettings = null;
            if (node.Type != GroupNodeType.Element)
                return;
            IAutoGRAPHSettings[] elementSettings = common ? Of(node.ElmComSettings?.Settings, iModule.ModuleInfo) : Of(node.ElmIndSettings?.Settings, iModule);
            if (elementSettings != null)
                ElementSettings = elementSettings.CloneObject();
        }

        private IAutoGRAPHSettings[] GroupSettingsOf(ElementNode node, bool common)
        {
            return common ? Of(node.GrpComSettings?.Settings, iModule.ModuleInfo) : Of(node.GrpIndSettings?.Settings, iModule);
        }

        private static IAutoGRAPHSettings[] Of<TKey>(Dictionary<TKey, IAutoGRAPHSettings[]> settings, TKey key)
        {
            return settings != null && settings.TryGetValue(key, out var value) ? value : null;
        }
    }
}
