using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdminCenter.Tests
{
    /// <summary>
    /// Points the stand-in driver at a fresh data folder, laid out by the stand-in installation, before any test touches the driver. Every test class calls Ensure in its constructor.
    /// </summary>
    public static class DriverFixture
    {
        public static readonly string RepoDir;
        public static readonly string DataDir;

        static DriverFixture()
        {
            string outDir = Path.GetDirectoryName(new Uri(typeof(DriverFixture).Assembly.CodeBase).LocalPath);
            RepoDir = outDir;
            while (!File.Exists(Path.Combine(RepoDir, "AdminCenter.sln")))
            {
                RepoDir = Path.GetDirectoryName(RepoDir);
            }
            DataDir = Path.Combine(Path.GetTempPath(), "admincenter-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("ADMINCENTER_DRIVER_DATA", DataDir);
            // The test host starts elsewhere, so the plugin manager is pointed at the plugins beside
            // the exe, where the program's own start finds them.
            object manager = WelviVik.Globals.PluginManagerV2Instance;
            manager.GetType().GetField("PLUGINS_ROOT_DIRECTORY", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(manager, Path.Combine(outDir, "plugins"));
            using (Process install = Process.Start(new ProcessStartInfo("bash", "stubs/install.sh") { WorkingDirectory = RepoDir, UseShellExecute = false }))
            {
                install.WaitForExit();
            }
        }

        private static readonly List<Timer> pending = new List<Timer>();

        /// <summary>
        /// Also drops the dialog answers that an earlier test left waiting.
        /// </summary>
        public static void Ensure()
        {
            foreach (Timer timer in pending)
            {
                timer.Dispose();
            }
            pending.Clear();
        }

        /// <summary>
        /// Empties the plugin manager as a new start of the program finds it, so that the next
        /// DiscoverPlugins (mainForm's, or Plugins') loads the plugins anew.
        /// </summary>
        public static void ResetPlugins()
        {
            object manager = WelviVik.Globals.PluginManagerV2Instance;
            BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            ((System.Collections.IDictionary)manager.GetType().GetField("pluginDatas_", field).GetValue(manager)).Clear();
            ((System.Collections.IList)manager.GetType().GetField("sortedPluginDatas_", field).GetValue(manager)).Clear();
            ((System.Collections.IList)manager.GetType().GetField("selectionPath_", field).GetValue(manager)).Clear();
            manager.GetType().GetField("pluginsDataStore_", field).SetValue(manager, new CalbeTix.PluginDataStore());
        }

        /// <summary>
        /// The plugin manager with the real plugins of out/plugins loaded, as the start leaves it.
        /// </summary>
        public static CalbeTix.IPluginManagerV2 Plugins()
        {
            ResetPlugins();
            WelviVik.Globals.PluginManagerV2Instance.DiscoverPlugins();
            return WelviVik.Globals.PluginManagerV2Instance;
        }

        private static Form pageForm;
        private static Panel pageHost, pageMenu;

        /// <summary>
        /// The top-level page plugin selected into a shown test window with a menu panel, as the
        /// main window hosts it; the plugins are loaded anew when another test's main window took
        /// the pages with it.
        /// </summary>
        public static CalbeTix.IPluginV2 ShowTopLevelPage(string name)
        {
            CalbeTix.IPluginManagerV2 manager = WelviVik.Globals.PluginManagerV2Instance;
            if (manager.GetPlugin(name) == null || ((Control)manager.GetPlugin(name)).IsDisposed)
            {
                Plugins();
            }
            if (pageForm == null)
            {
                pageForm = new Form { Width = 1000, Height = 800 };
                pageHost = new Panel { Dock = DockStyle.Fill };
                pageMenu = new Panel { Dock = DockStyle.Left, Width = 170 };
                pageForm.Controls.Add(pageHost);
                pageForm.Controls.Add(pageMenu);
                pageForm.Show();
            }
            CalbeTix.IPluginV2 page = manager.GetPlugin(name);
            page.SetHostControls(pageHost, pageMenu);
            manager.SelectPlugin(name);
            return page;
        }

        /// <summary>
        /// The value of a field of the object's class or of a base class.
        /// </summary>
        public static object F(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Runs the action on the first shown form of type T, from a timer of the UI thread, so
        /// that a test can answer a modal dialog that the code under test opens.
        /// </summary>
        public static void OnForm<T>(Action<T> action, Func<T, bool> match = null) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            pending.Add(timer);
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible && (match == null || match((T)form)))
                    {
                        timer.Stop();
                        timer.Dispose();
                        action((T)form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box with the given result and hands back its text.
        /// </summary>
        public static Func<string> AnswerMessageBox(DialogResult result)
        {
            string text = null;
            OnForm<Form>(form =>
            {
                text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                form.DialogResult = result;
            }, form => form.GetType().Name == "MessageBoxForm");
            return () => text;
        }
    }
}
