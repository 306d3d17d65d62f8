/*
 * Builds host toolbar items from item settings by dispatching on the exact runtime type to a menu
 * builder or a button builder. Menus call CreateBarItem again for each child, so nested menu
 * settings become nested AGBarMenu trees. Buttons get their action from ActionHelper and attach
 * the supplied error handler to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarraTix;
using GarraTix.UI;
using AutoGRAPHUserPanel;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI;
using AutoGRAPHUserPanel.UI.Helpers;

internal static class BarItemFactory
{
    private delegate AGBarItem BarItemBuilder(ItemSettingsBase @base, EventHandler<UserPanelActionErrorEventArgs> actionError);

    private static readonly Dictionary<Type, BarItemBuilder> Factories = new Dictionary<Type, BarItemBuilder> { { typeof(MenuItemSettings), CreateAGBarMenu }, { typeof(ButtonItemSettings), CreateAGBarButton } };

    public static AGBarItem CreateBarItem(this ItemSettingsBase itemBase, EventHandler<UserPanelActionErrorEventArgs> actionError)
    {
        var itemType = itemBase.GetType();
        BarItemBuilder factory;
        if (!BarItemFactory.Factories.TryGetValue(itemType, out factory))
        {
            // Unlisted item types, including subclasses of listed ones, throw here. Inside a menu,
            // this aborts the conversion of the whole menu.
            throw new ArgumentException(StringResources.LookupString(34249));
        }

        return factory(itemBase, actionError);
    }

    private static AGBarItem CreateAGBarMenu(ItemSettingsBase item, EventHandler<UserPanelActionErrorEventArgs> actionError)
    {
        var menu = (MenuItemSettings)item;
        var items = menu.Items.Select(i => i.CreateBarItem(actionError)).ToArray();
        return new AGBarMenu(menu.Caption, menu.Image, items, true, true, menu.BeginGroup);
    }

    private static AGBarItem CreateAGBarButton(ItemSettingsBase item, EventHandler<UserPanelActionErrorEventArgs> actionError)
    {
        var button = (ButtonItemSettings)item;
        // A button with no Action is still built: clicking it does nothing, and no error handler
        // is attached.
        var action = button.Action?.CreateAction();
        if (actionError != null && action != null)
        {
            action.Error += actionError;
        }

        var barItem = new AGBarButton(button.Caption, button.Image, true, true, button.BeginGroup);
        // The lambda captures the one action created above, so every click runs that same
        // instance.
        barItem.ItemClick += (s, e) => action?.Do();
        return barItem;
    }
}
