using System;
using System.Windows.Forms;
using SSI.Application;

namespace ClusterWin
{
    public class OpenProjectForm : Form
    {
        public enum OpenTypes { OpenExisting, CreateNew }

        public StartupOption StartupOption { get; set; }
        public string DataFile { get { throw new NotImplementedException(); } }
        public OpenTypes OpenType { get { throw new NotImplementedException(); } }
    }
}
