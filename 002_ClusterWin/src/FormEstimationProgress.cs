using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClusterWin
{
    public class FormEstimationProgress : Form, CoClusterEngineLib.IClusterStatus
    {
        public Font DataFont { set { } }
        public void SetParentWindow(int hWnd) { throw new NotImplementedException(); }
        public void ShowProgress(string bstrTitle) { throw new NotImplementedException(); }
        public void AddMessage(string bstrText, double dProgress) { throw new NotImplementedException(); }
        public bool UserQuery(string bstrText) { throw new NotImplementedException(); }
        public bool PumpCheckIsCanceled() { throw new NotImplementedException(); }
        public void PumpUntilClose() { throw new NotImplementedException(); }
        public void HideProgress() { throw new NotImplementedException(); }
        public void SetFinalReport(string bstrReport) { throw new NotImplementedException(); }
    }
}
