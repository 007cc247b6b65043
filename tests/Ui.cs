namespace PayM.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Runs test code on one UI thread with a message loop, as the start does, and answers the
    /// dialogs a job opens: message boxes are closed and their text kept in Messages; a form whose
    /// type name was handed to OnDialog gets that action once it shows.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        private static readonly Dictionary<string, Action<Form>> oDialogs = new Dictionary<string, Action<Form>>();
        private static Form oHost;
        private static Action oPending;

        public static void Run(Action oAction)
        {
            Start();
            Exception oErr = null;
            ManualResetEvent oDone = new ManualResetEvent(false);
            // Handed to the UI thread through its timer, not Control.Invoke: under Mono an Invoke
            // from this thread makes a grid's horizontal scroll wait forever for its X expose event.
            oPending = delegate
            {
                try
                {
                    oAction();
                }
                catch (Exception e)
                {
                    oErr = e;
                }
                // Forms a test leaves open go with it, so none is painted while the runner shuts down.
                foreach (Form oFrm in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (oFrm != oHost)
                    {
                        oFrm.Dispose();
                    }
                }
                oDone.Set();
            };
            oDone.WaitOne();
            if (oErr != null)
            {
                throw new Exception(oErr.Message, oErr);
            }
        }

        /// <summary>The next time a form of this type name shows, act on it (fill it, click OK...).</summary>
        public static void OnDialog(string sTypeName, Action<Form> oAction)
        {
            lock (oDialogs)
            {
                oDialogs[sTypeName] = oAction;
            }
        }

        private static void Start()
        {
            if (oHost != null)
            {
                return;
            }
            Program.Sub_Login("admin");
            ManualResetEvent oReady = new ManualResetEvent(false);
            Thread t = new Thread(delegate ()
            {
                oHost = new Form();
                oHost.ShowInTaskbar = false;
                oHost.Load += delegate { oReady.Set(); };
                System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
                oTimer.Interval = 100;
                oTimer.Tick += delegate { Sub_Answer(); };
                oTimer.Start();
                // A second timer runs the tests: a timer does not tick again while its own tick runs.
                System.Windows.Forms.Timer oRunTimer = new System.Windows.Forms.Timer();
                oRunTimer.Interval = 100;
                oRunTimer.Tick += delegate
                {
                    Action oRun = Interlocked.Exchange(ref oPending, null);
                    if (oRun != null)
                    {
                        oRun();
                    }
                };
                oRunTimer.Start();
                Application.Idle += new EventHandler(Program.Sub_EnableAfterModal);
                Application.Run(oHost);
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            oReady.WaitOne();
            // The message loop ends before the runner unloads the tests, or the unload can hang.
            AppDomain.CurrentDomain.DomainUnload += delegate
            {
                oHost.BeginInvoke(new MethodInvoker(oHost.Close));
                t.Join(10000);
            };
        }

        private static void Sub_Answer()
        {
            foreach (Form oFrm in new List<Form>(Application.OpenForms.Cast()))
            {
                Action<Form> oAction = null;
                lock (oDialogs)
                {
                    string sName = oFrm.GetType().Name;
                    if (oDialogs.TryGetValue(sName, out oAction))
                    {
                        oDialogs.Remove(sName);
                    }
                }
                if (oAction != null && oFrm.Visible)
                {
                    // Run outside the tick, so that a message box the action raises is answered too.
                    oHost.BeginInvoke(oAction, oFrm);
                }
                else if (oFrm.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(oFrm.Text + ": " + oFrm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oFrm));
                    oFrm.Close();
                }
            }
        }

        private static IEnumerable<Form> Cast(this FormCollection c)
        {
            foreach (Form f in c)
            {
                yield return f;
            }
        }
    }
}
