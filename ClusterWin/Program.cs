using System;
using System.Windows.Forms;

namespace ClusterWin
{
    static class Program
    {
        /// <summary>
        /// Starts the main window; the first argument, if any, is a project to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ClusterApplication.AppSettings.Load();
            ClusterApplication.ReadLicense();

            Application.Run(new ApplicationForm(args));

            ClusterApplication.AppSettings.Save();
        }
    }
}
