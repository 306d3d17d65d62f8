/*
 * Builds DevExpress bar items from a tree of AgContextBarItem objects and links them into a popup
 * menu, placing the children of each AgContextBarMenu under a BarSubItem. For each entry, a
 * BarItem is created, linked into the current holder with its BeginGroup flag, and the link is
 * yielded. Every method is an iterator, so nothing is added until the result is enumerated, and
 * links come out depth-first with each submenu before its children.
 */
using GarraTix.UI;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;


namespace ZennoDor.UI.Extenders
{
    public static class AgContextBarItemExtenders
    {
        /// <summary>
        /// Null items gives an empty sequence, and the caller must enumerate the result or no links
        /// are added.
        /// </summary>
        public static IEnumerable<BarItemLink> AddItems(this PopupMenu  popupMenu, IEnumerable<AgContextBarItem> items)
        {
            if (items == null)
                yield break;

            foreach (var item in items)
            {
                foreach (var link in AddItem(popupMenu, item))
                    yield return link;
            }
        }

        private static IEnumerable<BarItemLink> AddItem(this BarLinksHolder e, AgContextBarItem f)
        {
            if (f is AgContextBarMenu item)
            {
                // The pattern variable has static type AgContextBarMenu, so this call binds to the
                // menu overload rather than recursing into this method.
                foreach (var newLink in AddItem(e, item))
                    yield return newLink;
                yield break;
            }

            yield return e.AddLink(f);
        }

        private static IEnumerable<BarItemLink> AddItem(this BarLinksHolder e, AgContextBarMenu f)
        {
            var link = e.AddLink(f);
            yield return link;

            if (f.Items == null)
                yield break;

            // The cast holds because AddLink built this item through the menu branch of the
            // switch, which returns a BarSubItem.
            BarLinksHolder newHolder = (BarSubItem)link.Item;

            foreach (var subItem in f.Items)
            {
                foreach (var newLink in AddItem(newHolder, subItem))
                    yield return newLink;
            }
        }

        private static BarItemLink AddLink(this BarLinksHolder e, AgContextBarItem f)
        {
            var barItem = AddItem(f);
            var link = e.ItemLinks.Add(barItem);
            link.BeginGroup = f.BeginGroup;
            return link;
        }

        private static BarItem AddItem(this AgContextBarItem e)
        {
            switch (e)
            {
                case AgContextBarButton buttonItem:
                    return AddItem(buttonItem);
                case AgContextBarMenu menuItem:
                    return AddItem(menuItem);
                default:
                    // Only buttons and menus are handled, and any other subtype throws; the
                    // message joins the parameter name and the type name with no separator.
                    throw new ArgumentException(nameof(e) + e.GetType().FullName);
            }
        }

        private static BarButtonItem AddItem(this AgContextBarButton e)
        {
            var item = new BarButtonItem
            {
                Caption = e.Caption,
                Enabled = e.Enabled,
            };
            item.Visibility = e.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The lambda ignores the DevExpress event arguments and only calls PerformClick on the
            // source item.
            item.ItemClick += (s, f) => e.PerformClick();

            return item;
        }

        private static BarSubItem AddItem(this AgContextBarMenu e) => new BarSubItem
        {
            Caption = e.Caption,
            Enabled = e.Enabled,
            Visibility = e.Visible ? BarItemVisibility.Always : BarItemVisibility.Never
        };
    }
}
