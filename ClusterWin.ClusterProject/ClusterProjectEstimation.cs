/*
 * Computes one project from start to end. It takes the project lock, opens the project, and
 * prepares a ClusterJob whose build report either goes to the window or decides the run in batch
 * mode. It then runs the engine through a MessageLog and writes the report and the output files.
 * The finally block releases the lock on every path and hides the progress window only if it was
 * shown. Any exception ends the run with false, and its message goes to the status line and to the
 * request when there is one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SSI.Application;
using SSI.Application.Licensing;
using CoClusterEngineLib;

namespace ClusterWin.ClusterProject
{
    public static class ClusterProjectEstimation
    {
        /// <summary>
        /// Batch computation: stops on errors of the build report and goes on otherwise.
        /// </summary>
        public static bool EstimateProject(string strProjectFile, ClusterProjectLock oLock, LicenseInfo license,
            bool bShowSortedDeviations, bool bTabulateAllSolutions, IClusterStatus progress, IStatus status,
            IClusterSettings settings)
        {
            // Passing a null request makes the report check automatic: errors stop the run,
            // warnings do not, and no dialog is shown.
            return EstimateProject(strProjectFile, oLock, license, bShowSortedDeviations, bTabulateAllSolutions,
                progress, status, null, settings);
        }

        /// <summary>
        /// Computation from the project window: the build report is shown through the request,
        /// and the computation goes on only on OK. Returns whether the report was written.
        /// </summary>
        public static bool EstimateProject(string strProjectFile, ClusterProjectLock oLock, LicenseInfo license,
            bool bShowSortedDeviations, bool bTabulateAllSolutions, IClusterStatus progress, IStatus status,
            IInterfaceRequest request, IClusterSettings settings)
        {
            // Every message the engine reports is also kept, so the log text can be handed to
            // WriteOutputFiles.
            MessageLog log = new MessageLog(progress);
            // Stays false until the progress window is shown. The catch block logs, and the
            // finally block hides, only after that point.
            bool bShown = false;
            try
            {
                // Inside the try, so a folder where no lock file can be made is reported as a failure.
                if (!oLock.Acquire(strProjectFile))
                {
                    string strBusy = string.Format("The project '{0}' is being computed already.", strProjectFile);
                    status.SetMessage(strBusy);
                    if (request != null)
                        request.Request(strBusy, "Compute", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                status.SetMessage("Checking the project...");
                IClusterProject project = ClusterProjectFactory.OpenProject(strProjectFile, null);
                if (project == null)
                    throw new Exception(string.Format("The project '{0}' cannot be opened.", strProjectFile));
                // A missing license is treated like a demonstration license, so the demonstration
                // limits apply to it.
                ClusterJob job = ClusterJob.Prepare(strProjectFile, project, settings.CurrentCulture,
                    license == null || license.LicenseType == LicenseTypes.Demonstration);
                StringBuilder strbBuild = job.BuildReport();
                if (request != null)
                {
                    // The icon is Hand for errors, Exclamation when only warnings are present, and
                    // Information when there are no problems.
                    MessageBoxIcon icon = job.HasErrors ? MessageBoxIcon.Hand
                        : job.Problems.Count > 0 ? MessageBoxIcon.Exclamation : MessageBoxIcon.Information;
                    // Errors stop the run even after OK, so with errors the dialog only informs
                    // the user.
                    if (request.Request("BuildReport", strbBuild, MessageBoxButtons.OKCancel, icon) != DialogResult.OK || job.HasErrors)
                    {
                        status.SetMessage("The project was not computed.");
                        return false;
                    }
                }
                else if (job.HasErrors)
                {
                    // With no window, only the first error's message reaches the status line.
                    status.SetMessage("Build report: " + job.Problems.First(p => p.Type == ErrorQueryType.Error).Message);
                    return false;
                }

                status.SetMessage(string.Format("Computing '{0}'...", Path.GetFileName(strProjectFile)));
                progress.ShowProgress(string.Format("{0} - Computation", Path.GetFileName(strProjectFile)));
                bShown = true;
                log.AddMessage(string.Format("Computing {0}: {1} cases, {2} variables.\n", strProjectFile,
                    job.Data.Cases.Count, job.Data.Labels.Length), 0.0);
                // A null result means the engine was canceled. No report or output file is written
                // in that case.
                EngineResult result = ClusterEngine.Run(job.DataRows(), job.Engine, log);
                if (result == null)
                {
                    log.AddMessage("The computation was canceled.\n", 1.0);
                    status.SetMessage("The computation was canceled.");
                    return false;
                }
                string strReport = ClusterReport.WriteReport(job, result, bShowSortedDeviations, bTabulateAllSolutions,
                    settings.CurrentCulture);
                log.AddMessage(string.Format("Report written: {0}\n", strReport), 1.0);
                // The log text is read at this point, so it holds every message up to and
                // including the "Report written" line.
                foreach (string strFile in ClusterReport.WriteOutputFiles(job, result, log.Text, settings))
                    log.AddMessage(string.Format("Written: {0}\n", strFile), 1.0);
                progress.SetFinalReport(strReport);
                status.SetMessage("The computation is finished.");
                return true;
            }
            catch (Exception ex)
            {
                // This catches failures from every step, from opening the project to writing the
                // files.
                status.SetMessage(ex.Message);
                if (bShown)
                    log.AddMessage("Error: " + ex.Message + "\n", 1.0);
                if (request != null)
                    request.Request(ex.Message, "Compute", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (bShown)
                    progress.HideProgress();
                // This runs on every return path, including the one where the lock was already
                // held.
                oLock.Release();
            }
        }

        /// <summary>
        /// Passes the engine's reports on to the progress window and keeps its messages in order
        /// for the log file.
        /// </summary>
        private class MessageLog : IClusterStatus
        {
            private readonly IClusterStatus progress;
            private readonly StringBuilder strbLog = new StringBuilder();

            public MessageLog(IClusterStatus progress)
            {
                this.progress = progress;
            }

            public string Text
            {
                get { return strbLog.ToString(); }
            }

            /// <summary>
            /// The message is appended before it is forwarded, so Text keeps every message in the
            /// order it was sent, the engine's included.
            /// </summary>
            public void AddMessage(string bstrText, double dProgress)
            {
                strbLog.Append(bstrText);
                progress.AddMessage(bstrText, dProgress);
            }

            /// <summary>
            /// The remaining members forward to the wrapped window unchanged, so cancel queries and
            /// window handling behave as if the engine called it directly.
            /// </summary>
            public bool UserQuery(string bstrText) { return progress.UserQuery(bstrText); }
            public bool PumpCheckIsCanceled() { return progress.PumpCheckIsCanceled(); }
            public void SetParentWindow(int hWnd) { progress.SetParentWindow(hWnd); }
            public void ShowProgress(string bstrTitle) { progress.ShowProgress(bstrTitle); }
            public void PumpUntilClose() { progress.PumpUntilClose(); }
            public void HideProgress() { progress.HideProgress(); }
            public void SetFinalReport(string bstrReport) { progress.SetFinalReport(bstrReport); }
        }
    }
}
