using System;
using System.Globalization;
using System.Windows.Forms;
using SSI.Application;

namespace ClusterWin
{
    public class CSVEditor : Form
    {
        public bool LoadFile(string strFile, CultureInfo culture, IStatus status)
        {
            throw new NotImplementedException();
        }
    }
}
