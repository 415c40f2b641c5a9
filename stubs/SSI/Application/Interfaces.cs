// Stand-in for the maker's shared framework (SSI): the application interfaces the program implements.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SSI.Application
{
    public interface IProgressMeter
    {
        void Begin();
        void End();
        void EnableVisualProgress(bool bEnable);
        bool EnableCancel(bool bEnable);
        void SetParameters(int iMin, int iMax);
        void SetParameters(int iMin, int iMax, int iIncrement);
        void SetPosition(int iPosition);
        void SetPosition(int iPosition, string strMsg);
        void IncrementPosition();
        void IncrementPosition(string strMsg);
        bool CheckForCancel();
    }

    public interface IStatus
    {
        void SetStatusMessage(string bstrMsg);
        void SetDefaultMessage(string strMsg);
        void SetMessage(string strMsg);
        void SetMessage(string strFormat, params object[] oParams);
        string GetMessage();
        void RestoreDefaultMessage();
    }

    public interface IFormStateManager
    {
        void Restore(Form form);
        void Save(Form form);
    }

    public interface IApplicationSettings
    {
        bool Save();
        bool Load();
        object GetSetting(string strSettingName);
        string ProjectFolder { get; set; }
        string[] MostRecentlyUsed { get; set; }
        IFormStateManager FormStateManager { get; }
        CultureInfo CurrentCulture { get; set; }
        Font DataEditorFont { get; set; }
        WebUpdateCheckOptions UpdateCheckOption { get; set; }
        StartupOption StartupOption { get; set; }
    }

    public interface IOptionalFiles
    {
        IEnumerable<string> Files { get; }
        IDictionary<string, bool> FileOptions { get; }
        bool GetFileOption(string strFile);
        void SetFileOption(string strFile, bool bInclude);
        void SetFileOptions(IDictionary<string, bool> options);
    }

    public interface IMemoryManagement
    {
        int[] Sizes { get; }
        MemoryManagementScheme MemoryScheme { get; set; }
        string[] ManualSizeList { get; }
        int[] GetManualSizes(params string[] astrRequestedSizes);
        void SetManualSizes(string[] astrRequestedSizes, int[] aiSizes);
    }

    /// <summary>
    /// Lets a library ask the user through the window that called it.
    /// </summary>
    public interface IInterfaceRequest
    {
        DialogResult Request(string strText, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon);
        DialogResult Request(string strType, object objData, MessageBoxButtons buttons, MessageBoxIcon icon);
        int Request(string strText, string strCaption, params string[] astrChoiceOptions);
    }

    public enum StartupOption { NewProject, OpenExisting, OpenRecentProject }

    public enum WebUpdateCheckOptions { CheckIfDue, Never }

    public enum MemoryManagementScheme { Automatic, Manual }

    public delegate void DirtyEventHandler(object sender, DirtyEventArgs e);

    public class DirtyEventArgs : EventArgs
    {
        public static readonly DirtyEventArgs Dirty = new DirtyEventArgs(true);
        public static readonly DirtyEventArgs NotDirty = new DirtyEventArgs(false);

        public bool IsDirty { get; private set; }

        public DirtyEventArgs(bool bIsDirty)
        {
            IsDirty = bIsDirty;
        }
    }
}
