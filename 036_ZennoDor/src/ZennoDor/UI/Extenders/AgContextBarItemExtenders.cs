/*
 * Builds DevExpress popup menu entries from a tree of AgContextBarItem objects. AddItems walks the
 * items depth-first: a button becomes a BarButtonItem linked into the current holder, and a menu
 * becomes a BarSubItem whose children are added into it recursively. Every method that returns
 * IEnumerable is a lazy iterator, so no link is added until the caller enumerates the result, and
 * discarding it adds nothing.
 */
using System;
using System.Collections.Generic;
using GarraTix.UI;
using DevExpress.XtraBars;

namespace ZennoDor.UI.Extenders
{
    public static class AgContextBarItemExtenders
    {
        /// <summary>
        /// Yields each created link in tree order, a submenu's link before those of its children; a
        /// null list yields nothing.
        /// </summary>
        public static IEnumerable<BarItemLink> AddItems(this PopupMenu popupMenu, IEnumerable<AgContextBarItem> items)
        {
            if (items == null)
                yield break;

            foreach (AgContextBarItem item in items)
            {
                foreach (BarItemLink link in AddItem(popupMenu, item))
                    yield return link;
            }
        }

        private static IEnumerable<BarItemLink> AddItem(this BarLinksHolder holder, AgContextBarItem item)
        {
            AgContextBarMenu menu = item as AgContextBarMenu;
            if (menu != null)
            {
                foreach (BarItemLink link in AddMenu(holder, menu))
                    yield return link;
            }
            else
            {
                yield return AddLink(holder, item);
            }
        }

        private static IEnumerable<BarItemLink> AddMenu(this BarLinksHolder holder, AgContextBarMenu menu)
        {
            BarItemLink menuLink = AddLink(holder, menu);
            yield return menuLink;

            // The submenu's link has already been added here, so a menu whose Items is null still
            // appears, only empty.
            if (menu.Items == null)
                yield break;

            // The cast holds because CreateBarItem makes a BarSubItem for every AgContextBarMenu.
            BarSubItem subItem = (BarSubItem)menuLink.Item;
            foreach (AgContextBarItem child in menu.Items)
            {
                foreach (BarItemLink link in AddItem(subItem, child))
                    yield return link;
            }
        }

        private static BarItemLink AddLink(this BarLinksHolder holder, AgContextBarItem item)
        {
            BarItem barItem = CreateBarItem(item);
            BarItemLink link = holder.ItemLinks.Add(barItem);
            // BeginGroup is set on the link rather than the item, so the group break belongs to
            // this position in this holder.
            link.BeginGroup = item.BeginGroup;
            return link;
        }

        private static BarItem CreateBarItem(this AgContextBarItem item)
        {
            AgContextBarButton button = item as AgContextBarButton;
            if (button != null)
                return CreateButton(button);

            AgContextBarMenu menu = item as AgContextBarMenu;
            if (menu != null)
                return CreateSubItem(menu);

            // Items that are neither a button nor a menu are rejected with an ArgumentException
            // whose message ends with the item's full type name.
            throw new ArgumentException(ResourceStrings.DecryptString("", 58872) + item.GetType().FullName);
        }

        private static BarButtonItem CreateButton(this AgContextBarButton button)
        {
            BarButtonItem barButton = new BarButtonItem
            {
                Caption = button.Caption,
                Enabled = button.Enabled
            };
            // Visible maps only to Always or Never; a hidden item is still added to the link list.
            barButton.Visibility = button.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The closure captures the source button, so clicking the bar item runs that button's
            // PerformClick.
            barButton.ItemClick += (sender, e) => button.PerformClick();
            return barButton;
        }

        private static BarSubItem CreateSubItem(this AgContextBarMenu menu)
        {
            return new BarSubItem
            {
                Caption = menu.Caption,
                Enabled = menu.Enabled,
                Visibility = menu.Visible ? BarItemVisibility.Always : BarItemVisibility.Never
            };
        }
    }
}
