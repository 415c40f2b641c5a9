using System;
using System.Windows.Forms;

namespace ClusterWin
{
    public class FormFixData : Form
    {
        public string DataFile { set { throw new NotImplementedException(); } }
    }
}
