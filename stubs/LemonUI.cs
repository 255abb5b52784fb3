// Replacement for LemonUI (namespaces LemonUI, LemonUI.Menus): a small working menu library written
// from the script's calls. Input comes from the game stand-in's held controls; the visible menu is
// drawn as text lines of the frame (Host.MenuLines).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using LemonUI.Menus;

namespace LemonUI
{
    public class ObjectPool
    {
        private readonly List<NativeMenu> _menus = new List<NativeMenu>();

        public void Add(NativeMenu menu)
        {
            _menus.Add(menu);
        }

        /// <summary>Handles input for the visible menu, then draws the menu visible after it.</summary>
        public void Process()
        {
            // Only the first visible menu in the order added is handled and drawn in this stub.
            // LemonUI's ObjectPool.Process processes every object in the pool.
            _menus.FirstOrDefault(m => m.Visible)?.ProcessControls();
            _menus.FirstOrDefault(m => m.Visible)?.Draw();
        }
    }
}

namespace LemonUI.Menus
{
    public class Banner
    {
        public Color Color { get; set; }
    }

    public class NativeMenu
    {
        private readonly List<NativeItem> _items = new List<NativeItem>();
        private readonly string _description;
        private int _selected;

        public NativeMenu(string title, string subtitle, string description)
        {
            Title = title;
            Name = subtitle;
            _description = description;
        }

        public string Title { get; }
        /// <summary>The subtitle line under the banner.</summary>
        public string Name { get; set; }
        public bool Visible { get; set; }
        public Banner Banner { get; } = new Banner();
        internal NativeMenu Parent { get; set; }

        public void Add(NativeItem item)
        {
            _items.Add(item);
        }

        public NativeSubmenuItem AddSubMenu(NativeMenu menu)
        {
            var item = new NativeSubmenuItem(menu);
            menu.Parent = this;
            Add(item);
            return item;
        }

        internal void ProcessControls()
        {
            if (Game.IsControlPressed(GTA.Control.FrontendCancel))
            {
                Visible = false;
                if (Parent != null)
                    Parent.Visible = true;
                return;
            }
            if (_items.Count == 0)
                return;
            if (Game.IsControlPressed(GTA.Control.FrontendUp))
                _selected = (_selected + _items.Count - 1) % _items.Count;
            if (Game.IsControlPressed(GTA.Control.FrontendDown))
                _selected = (_selected + 1) % _items.Count;

            NativeItem item = _items[_selected];
            if (!item.Enabled)
                return;
            if (Game.IsControlPressed(GTA.Control.FrontendLeft))
                item.Step(-1);
            if (Game.IsControlPressed(GTA.Control.FrontendRight))
                item.Step(1);
            if (Game.IsControlPressed(GTA.Control.FrontendAccept))
                item.Activate(this);
        }

        internal void Draw()
        {
            Host.MenuLines.Add(Title);
            Host.MenuLines.Add(Name);
            for (int i = 0; i < _items.Count; i++)
            {
                NativeItem item = _items[i];
                Host.MenuLines.Add((i == _selected ? "> " : "  ") + item.Title + item.ValueText
                    + (item.Enabled ? "" : " (disabled)"));
            }
            string description = _items.Count > 0 ? _items[_selected].Description : null;
            Host.MenuLines.Add(string.IsNullOrEmpty(description) ? _description : description);
        }
    }

    public class NativeItem
    {
        public NativeItem(string title)
        {
            Title = title;
        }

        public string Title { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public event EventHandler Activated;

        internal virtual string ValueText => "";

        internal virtual void Step(int direction)
        {
        }

        internal virtual void Activate(NativeMenu menu)
        {
            Activated?.Invoke(this, EventArgs.Empty);
        }
    }

    public class NativeSubmenuItem : NativeItem
    {
        private readonly NativeMenu _menu;

        public NativeSubmenuItem(NativeMenu menu) : base(menu.Title)
        {
            _menu = menu;
        }

        internal override string ValueText => " >";

        internal override void Activate(NativeMenu menu)
        {
            menu.Visible = false;
            _menu.Visible = true;
            base.Activate(menu);
        }
    }

    public class NativeListItem<T> : NativeItem
    {
        public NativeListItem(string title, params T[] items) : this(title, "", items)
        {
        }

        public NativeListItem(string title, string description, params T[] items) : base(title)
        {
            Description = description;
            Items = new List<T>(items);
        }

        public List<T> Items { get; }
        public int SelectedIndex { get; set; }
        public T SelectedItem => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : default(T);
        public event EventHandler<ItemChangedEventArgs<T>> ItemChanged;

        internal override string ValueText => " < " + SelectedItem + " >";

        /// <summary>Steps the selection, wrapping, and raises ItemChanged.</summary>
        internal override void Step(int direction)
        {
            if (Items.Count == 0)
                return;
            SelectedIndex = (SelectedIndex + direction + Items.Count) % Items.Count;
            ItemChanged?.Invoke(this, new ItemChangedEventArgs<T>());
        }
    }

    /// <summary>
    /// Carries no data in this stub. LemonUI's ItemChangedEventArgs gives the newly selected object
    /// and its index.
    /// </summary>
    public class ItemChangedEventArgs<T> : EventArgs
    {
    }
}
