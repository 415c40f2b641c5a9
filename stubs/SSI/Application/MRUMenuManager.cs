// Stand-in for the maker's shared framework (SSI): the recent-files menu.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SSI.Application
{
    public class MRUMenuManager
    {
        public int MaxFiles = 6;

        private readonly List<string> lstFiles = new List<string>();
        private Action<string> onClick;
        private ToolStripMenuItem menu;

        public void Initialize(Action<string> onClick, ToolStripMenuItem menu, string[] astrFiles)
        {
            this.onClick = onClick;
            this.menu = menu;
            lstFiles.Clear();
            if (astrFiles != null)
                lstFiles.AddRange(astrFiles);
            Refresh();
        }

        public string[] GetFileList()
        {
            return lstFiles.ToArray();
        }

        /// <summary>
        /// Puts the file at the top of the list, once.
        /// </summary>
        public void Add(string strFile)
        {
            lstFiles.RemoveAll(f => string.Equals(f, strFile, StringComparison.OrdinalIgnoreCase));
            lstFiles.Insert(0, strFile);
            if (lstFiles.Count > MaxFiles)
                lstFiles.RemoveRange(MaxFiles, lstFiles.Count - MaxFiles);
            Refresh();
        }

        public void Remove(string strFile)
        {
            lstFiles.RemoveAll(f => string.Equals(f, strFile, StringComparison.OrdinalIgnoreCase));
            Refresh();
        }

        private void Refresh()
        {
            if (menu == null)
                return;
            menu.DropDownItems.Clear();
            for (int i = 0; i < lstFiles.Count; i++)
            {
                string strFile = lstFiles[i];
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format("&{0} {1}", i + 1, strFile));
                item.Click += (s, e) => { if (onClick != null) onClick(strFile); };
                menu.DropDownItems.Add(item);
            }
            menu.Enabled = lstFiles.Count > 0;
        }
    }
}
