// Stand-in for the native cluster engine (CoClusterEngineLib): the callbacks it reports through.
namespace CoClusterEngineLib
{
    /// <summary>
    /// The window that shows a computation.
    /// </summary>
    public interface IProgressWindow
    {
        void SetParentWindow(int hWnd);
        void ShowProgress(string bstrTitle);
        void PumpUntilClose();
        void HideProgress();
        void SetFinalReport(string bstrReport);
    }

    /// <summary>
    /// What the engine reports while it computes, and how it learns of a cancel.
    /// </summary>
    public interface IClusterStatus : IProgressWindow
    {
        void AddMessage(string bstrText, double dProgress);
        bool UserQuery(string bstrText);
        bool PumpCheckIsCanceled();
    }
}
