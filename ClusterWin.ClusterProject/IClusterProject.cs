/*
 * Declares how the windows read and change a cluster project: its file, notes and data file, which
 * variables are included, the clustering options, and a list of ensemble runs. Getters hand back
 * several values at once through ref parameters. Enum getters return the value and write the
 * default into their argument. Changes go through Set, Add and Remove methods that each return a
 * bool.
 */
using System.Collections.Generic;
using System.Globalization;
using SSI.Application;

namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// A cluster project as the windows see it. Each four-value getter returns the value, its
    /// default, its minimum and its maximum; each Set returns whether the value changed.
    /// </summary>
    public interface IClusterProject
    {
        string GetProjectFileName();
        string GetProjectPath();
        bool GetDirtyStatus();
        bool Save();
        bool SaveAs(string strFile);
        string GetNotes();
        bool SetNotes(string strRtf);
        string GetDataFile();
        bool SetDataFile(string strFile);
        string GetDataSummary(IStatus status, CultureInfo culture);
        /// <summary>
        /// Both data methods take the culture from the caller, since the interface itself carries
        /// none.
        /// </summary>
        bool BuildVarsFromDataFile(IStatus status, CultureInfo culture);
        int GetNumVarFilters();
        /// <summary>
        /// The return value is the include flag of the variable at iIndex, and its label comes back
        /// through strLabel; GetNumVarFilters gives how many indexes there are.
        /// </summary>
        bool GetIncludeVariable(int iIndex, ref string strLabel);
        bool SetIncludeVariable(int iIndex, bool bInclude);
        IEnumerable<ErrorQuery> QueryErrors(object oContext);

        ClusterMethod GetClusterMethod(ref ClusterMethod enumDefault);
        bool SetClusterMethod(ClusterMethod enumMethod);

        /// <summary>
        /// The parameters are ref, not out, so C# requires every argument to be assigned before the
        /// call, even though the call overwrites all four.
        /// </summary>
        void GetMinGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);
        void GetMaxGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);
        void GetNumReplications(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);
        void GetMinGroupSize(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);
        void GetMinUserStartGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);
        void GetMaxUserStartGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);
        void GetRandomSeed(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);
        void GetOutlierDistance(ref double dValue, ref double dDefault, ref double dMin, ref double dMax);
        bool SetMinGroups(int iValue);
        bool SetMaxGroups(int iValue);
        bool SetNumReplications(int iValue);
        bool SetMinGroupSize(int iValue);
        bool SetMinUserStartGroups(int iValue);
        bool SetMaxUserStartGroups(int iValue);
        bool SetRandomSeed(int iValue);
        bool SetOutlierDistance(double dValue);

        /// <summary>
        /// The bool getters give only the value and its default, with no range.
        /// </summary>
        void GetStandardize(ref bool bValue, ref bool bDefault);
        void GetCenter(ref bool bValue, ref bool bDefault);
        void GetIncludeAllCases(ref bool bValue, ref bool bDefault);
        void GetUseCustomEnsembleFile(ref bool bValue, ref bool bDefault);
        bool SetStandardize(bool bValue);
        bool SetCenter(bool bValue);
        bool SetIncludeAllCases(bool bValue);
        bool SetUseCustomEnsembleFile(bool bValue);

        StartingStrategy GetStartingStrategy(ref StartingStrategy enumDefault);
        bool SetStartingStrategy(StartingStrategy enumStart);
        HierarchicalLinkageMethod GetLinkageMethod(ref HierarchicalLinkageMethod enumDefault);
        bool SetLinkageMethod(HierarchicalLinkageMethod enumLinkage);

        string GetUserStartFile();
        bool SetUserStartFile(string strFile);
        string GetCustomEnsembleFile();
        bool SetCustomEnsembleFile(string strFile);

        /// <summary>
        /// Runs are addressed by the index iRun. The Get, Set and Add overloads pair a group count
        /// with either a StartingStrategy or a HierarchicalLinkageMethod, and GetEnsembleRunMethod
        /// gives the ClusterMethod of a run.
        /// </summary>
        int GetNumEnsembleRuns();
        ClusterMethod GetEnsembleRunMethod(int iRun);
        void GetEnsembleRunInfo(int iRun, ref int iNumGroups, ref StartingStrategy enumStart);
        void GetEnsembleRunInfo(int iRun, ref int iNumGroups, ref HierarchicalLinkageMethod enumLinkage);
        bool SetEnsembleRunInfo(int iRun, int iNumGroups, StartingStrategy enumStart);
        bool SetEnsembleRunInfo(int iRun, int iNumGroups, HierarchicalLinkageMethod enumLinkage);
        bool AddEnsembleRun(int iNumGroups, StartingStrategy enumStart);
        bool AddEnsembleRun(int iNumGroups, HierarchicalLinkageMethod enumLinkage);
        bool RemoveEnsembleRun(int iRun);
    }
}
