using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockManager
{
    /// <summary>
    /// Puts controls into the dock windows of a DockPanel, lays them out from a stream when the
    /// form loads, and makes the menu that shows, hides, locks and resets them.
    /// </summary>
    public class DockContentManager
    {
        class Content : DockContent
        {
            public string PersistName;

            protected override string GetPersistString()
            {
                return PersistName;
            }
        }

        DockPanel panel;
        Func<Stream> layout;
        List<Content> contents = new List<Content>();
        bool locked;

        /// <summary>
        /// With saveLayout, the layout is saved on closing to Layout.user.config beside the program.
        /// </summary>
        public DockContentManager(DockPanel panel, Form form, bool saveLayout, Func<Stream> layout)
        {
            this.panel = panel;
            this.layout = layout;
            panel.Theme = new PlainTheme();
            form.Load += delegate { loadLayout(); };
            if (saveLayout)
                form.FormClosing += delegate { panel.SaveAsXml(Path.Combine(Application.StartupPath, "Layout.user.config")); };
        }

        public void AddControl(Control control, string persistName, string title)
        {
            Content content = new Content();
            content.PersistName = persistName;
            content.Text = title;
            content.HideOnClose = true;
            control.Dock = DockStyle.Fill;
            content.Controls.Add(control);
            contents.Add(content);
        }

        void loadLayout()
        {
            foreach (Content c in contents)
                c.DockPanel = null;
            using (Stream s = layout())
                panel.LoadFromXml(s, persistString => contents.Find(c => c.PersistName == persistString));
        }

        static bool isShown(Content content)
        {
            return content.DockPanel != null && !content.IsHidden;
        }

        static void show(DockPanel panel, Content content)
        {
            if (content.DockPanel == null)
                content.Show(panel);
            else
                content.IsHidden = false;
        }

        /// <summary>
        /// One checked item per window that shows or hides it, then show all, lock (checked while
        /// the user can't drag windows) and the default layout.
        /// </summary>
        public ToolStripMenuItem GenerateMenu(string title, string showAll, string lockText, string defaultText)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(title);
            List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();
            foreach (Content content in contents)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(content.Text);
                item.Click += delegate
                {
                    if (isShown(content))
                        content.Hide();
                    else
                        show(panel, content);
                };
                items.Add(item);
                menu.DropDownItems.Add(item);
            }
            menu.DropDownItems.Add(new ToolStripSeparator());
            menu.DropDownItems.Add(showAll, null, delegate { contents.ForEach(c => show(panel, c)); });
            ToolStripMenuItem lockItem = new ToolStripMenuItem(lockText);
            // Locked per window: on Mono the library keeps the panel's own flag off.
            lockItem.Click += delegate
            {
                locked = !locked;
                contents.ForEach(c => c.AllowEndUserDocking = !locked);
            };
            menu.DropDownItems.Add(lockItem);
            menu.DropDownItems.Add(defaultText, null, delegate { loadLayout(); });

            menu.DropDownOpening += delegate
            {
                for (int i = 0; i < contents.Count; i++)
                    items[i].Checked = isShown(contents[i]);
                lockItem.Checked = locked;
            };
            return menu;
        }
    }
}
