using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ClusterWin.Tests
{
    /// <summary>
    /// Drives windows the way the message loop would: pumps events, reads private controls, and
    /// answers message boxes that a job shows.
    /// </summary>
    internal static class Ui
    {
        public static void Pump(Func<bool> until, int iTimeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < iTimeoutMs)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        public static T Field<T>(object owner, string strName)
        {
            return (T)owner.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .GetValue(owner);
        }

        /// <summary>
        /// While it lives, closes each message box or dialog that opens over the given forms,
        /// answering with the result given, and records its caption.
        /// </summary>
        public sealed class ModalAnswerer : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 50 };
            private readonly HashSet<Form> setKnown;
            public readonly List<string> Captions = new List<string>();

            public ModalAnswerer(DialogResult result = DialogResult.OK)
            {
                setKnown = new HashSet<Form>(Application.OpenForms.Cast<Form>());
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f.Modal && !setKnown.Contains(f))
                        {
                            setKnown.Add(f);
                            Captions.Add(f.Text);
                            f.DialogResult = result;
                            f.Close();
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }
    }
}
