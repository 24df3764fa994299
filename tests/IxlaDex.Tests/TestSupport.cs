using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using IxlaDex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxlaDex.Tests
{
    /// <summary>
    /// Keeps the program's settings, cookie and card state as they were before a test, and closes
    /// the modal dialogs that the program opens, keeping their texts.
    /// </summary>
    public class Env : IDisposable
    {
        public static readonly string Dir = Application.StartupPath;
        readonly Dictionary<string, byte[]> m_saved = new Dictionary<string, byte[]>();
        readonly Timer m_closer = new Timer { Interval = 100 };
        public readonly List<string> Dialogs = new List<string>();

        public Env()
        {
            foreach (string file in new[] { "Config/System.ini", "Config/Config.ini", ".mycookie" })
            {
                string path = Path.Combine(Dir, file);
                m_saved[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
            }
            File.WriteAllText(Path.Combine(Dir, "nocheckupdate.txt"), "");
            Utility.Instance.SysReady = false;
            m_closer.Tick += (s, e) => CloseDialogs();
            m_closer.Start();
        }

        /// <summary>
        /// Closes every open modal dialog but those that close themselves (Loading and the
        /// progress dialogs), keeping its texts.
        /// </summary>
        public void CloseDialogs()
        {
            foreach (Form form in new List<Form>(OpenForms()))
            {
                if (form.Modal && !(form is Loading || form is DelForm || form is CopyForm
                    || form is DecompressForm || form is DownloadMapForm))
                {
                    Dialogs.Add(Texts(form));
                    form.DialogResult = DialogResult.OK;
                    form.Close();
                }
            }
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        public static string Texts(Control control)
        {
            StringBuilder sb = new StringBuilder(control.Text);
            foreach (Control child in control.Controls)
                sb.Append("|").Append(Texts(child));
            return sb.ToString();
        }

        /// <summary>Creates and loads the main window, waiting for the start to finish.</summary>
        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Pump(() => Utility.Instance.SysReady || form.IsDisposed || !form.Visible, 8000);
            return form;
        }

        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixladex_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>The text of key in the dictionary file (the current language's by default).</summary>
        public static string Dict(string key, string file = null)
        {
            return File.ReadAllLines(Path.Combine(Dir, "Lang", file ?? Tr.Instance.getLang()))
                .First(l => l.StartsWith(key + "=")).Substring(key.Length + 1).Replace("\\n", "\n");
        }

        /// <summary>The web stand-in that tests/run starts, and the copy of its data it serves.</summary>
        public static readonly string StubUrl = "http://127.0.0.1:" + Environment.GetEnvironmentVariable("WEBSTUB_PORT");
        public static readonly string StubData = Environment.GetEnvironmentVariable("WEBSTUB_DATA");

        /// <summary>Points the master and backup server at the web stand-in.</summary>
        public static void UseStub()
        {
            Ini("Config/System.ini", "SERVER", "master_server", StubUrl);
            Ini("Config/System.ini", "SERVER", "backup_server", StubUrl);
        }

        public static void Ini(string file, string section, string key, string value)
        {
            new IniFile(Path.Combine(Dir, file)).IniWriteValue(section, key, value);
        }

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool Pump(Func<bool> until, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return until();
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .SetValue(target, value);
        }

        public void Dispose()
        {
            m_closer.Stop();
            CloseDialogs();
            foreach (Form form in new List<Form>(OpenForms()))
                form.Close();
            foreach (KeyValuePair<string, byte[]> item in m_saved)
            {
                if (item.Value == null)
                    File.Delete(item.Key);
                else
                    File.WriteAllBytes(item.Key, item.Value);
            }
            Utility.Instance.ExtDrive = "";
            Utility.Instance.Removable = false;
            Utility.Instance.CarInfoPath = "";
            Utility.Instance.JaltevelHeader = "";
        }
    }
}
