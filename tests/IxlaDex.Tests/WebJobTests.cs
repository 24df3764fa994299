using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxlaDex;
using Xunit;

namespace IxlaDex.Tests
{
    /// <summary>
    /// The jobs that talk to the web side, against the web stand-in: self-update check and
    /// config refresh, start a session, check the card's map, secret code on page 3,
    /// buy online, activation on page 5, the web client's parsers.
    /// </summary>
    public class WebJobTests : IDisposable
    {
        static readonly Utility U = Utility.Instance;
        static readonly Type DeviceInfo = typeof(Form1).Assembly.GetType("IxlaDex.Device_Info");
        static readonly string[] ProfileParts = { "Model_Info", "Warranty", "Price", "FreeMapList", "NeedBuyMapList", "ModelSeparatedMapList" };
        const string DeviceId = "DEMO1234567H", Uuid = "UUID-DEMO-0001", NoServer = "http://127.0.0.1:1";
        // The first line of the stand-in's package list of DEMO1 (stubs/data/packagelst/DEMO1.pkg).
        const string StubPkgLine = "DEMO1,DemoLand,DemoLand-Navteq001-Gen6.1.2.0-2401D";

        readonly object[] m_savedProfile;
        readonly string m_savedDisplayModel = Env.Get<string>(U, "m_displayModel");
        readonly Dictionary<string, string> m_stubFiles = new Dictionary<string, string>();
        readonly string m_card = Env.NewTempDir();

        public WebJobTests()
        {
            // The device profile is static: each test gets empty parts, the old ones come back.
            m_savedProfile = ProfileParts.Select(Part).ToArray();
            for (int i = 0; i < 3; i++)
                DeviceInfo.GetField(ProfileParts[i]).SetValue(null, Activator.CreateInstance(m_savedProfile[i].GetType()));
        }

        public void Dispose()
        {
            for (int i = 0; i < ProfileParts.Length; i++)
                DeviceInfo.GetField(ProfileParts[i]).SetValue(null, m_savedProfile[i]);
            Env.Set(U, "m_displayModel", m_savedDisplayModel);
            foreach (KeyValuePair<string, string> file in m_stubFiles)
                File.WriteAllText(file.Key, file.Value);
            Directory.Delete(m_card, true);
        }

        static object Part(string name) { return DeviceInfo.GetField(name).GetValue(null); }

        /// <summary>Changes a file of the stand-in's data; it is put back after the test.</summary>
        void EditStub(string file, Func<string, string> change)
        {
            string path = Path.Combine(Env.StubData, file);
            string text = File.ReadAllText(path);
            if (!m_stubFiles.ContainsKey(path))
                m_stubFiles[path] = text;
            File.WriteAllText(path, change(text));
        }

        /// <summary>A removable card of a DEMO1 unit, set up as the detection reports it.</summary>
        void InsertCard(string pkgFirstLine)
        {
            Env.Write(Path.Combine(m_card, "Polnav6", "pinfo.txt"), "Model=DEMO1\nDeviceID=" + DeviceId + "\nUUID=" + Uuid + "\n");
            Env.Write(Path.Combine(m_card, "Polnav6", "package.lst"), pkgFirstLine + "\n231+2+1109150=HERE_Demo_1.0_205\n");
            U.ExtDrive = m_card;
            U.Removable = true;
            U.CarInfoPath = "";
            U.JaltevelHeader = "Polnav6";
        }

        /// <summary>Loads the card's device profile from the stand-in, as the session start does.</summary>
        static bool LoadProfile()
        {
            return (bool)DeviceInfo.GetMethod("Load").Invoke(null, new object[] { Env.StubUrl, U.Model, U.UUID });
        }

        /// <summary>Starts the program, then lets it find the stand-in as its server.</summary>
        static Form1 StartOnStub()
        {
            Form1 form = Env.Start();
            Assert.True(U.SysReady);
            Env.UseStub();
            Assert.True((bool)Env.Call(form, "checkServer"));
            return form;
        }

        /// <summary>Runs a worker step on a thread that the UI thread joins, as the handlers do.</summary>
        static void OnWorker(Form1 form, string method, params object[] args)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { Env.Call(form, method, args); }
                catch (Exception e) { error = e; }
            });
            thread.Start();
            thread.Join();
            if (error != null)
                throw error;
        }

        /// <summary>The dialogs shown from now until the action's queued work is done.</summary>
        static List<string> DialogsOf(Env env, Action action)
        {
            int before = env.Dialogs.Count;
            action();
            Env.Pump(() => false, 300);
            return env.Dialogs.Skip(before).ToList();
        }

        static string Record()
        {
            string file = Environment.GetEnvironmentVariable("STUB_RECORD");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        [Fact]
        public void ToolServerDecidesSelfUpdateAndReplacesConfigOnlyWithAValidOne()
        {
            string noCheck = Path.Combine(Env.Dir, "nocheckupdate.txt");
            string config = Path.Combine(Env.Dir, "Config", "Config.ini");
            // startUpdateApp does nothing within 60 s of the time in auto_update.txt (working
            // folder), and rewrites it when called: a safety net that also shows a wrong call.
            string updateTime = Path.Combine(Environment.CurrentDirectory, "auto_update.txt");
            string stamp = DateTime.Now.ToString();
            try
            {
                using (Env env = new Env())
                {
                    Form1 form = Env.Start();
                    Env.UseStub();
                    File.Delete(noCheck);
                    File.WriteAllText(updateTime, stamp + Environment.NewLine);
                    EditStub("fixture/IxlaDex/Config.ini", t => t.Replace("extra_label=", "extra_label=FromToolServer"));

                    // Same version on the tool server: nothing is started, its Config.ini is taken.
                    U.SysReady = false;
                    new Thread(() => Env.Call(form, "checkUpdateMyselfThreadFunc", "Checking")).Start();
                    Assert.True(Env.Pump(() => U.SysReady, 10000));
                    Assert.Equal(stamp, File.ReadAllLines(updateTime)[0]);
                    Assert.DoesNotContain("auto_update", Record());
                    Assert.Equal("FromToolServer", new IniFile(config).IniReadValue("SYSTEM", "extra_label"));

                    // Another version asks for the update, unless nocheckupdate.txt is there.
                    EditStub("fixture/IxlaDex/System.ini", t => t.Replace("tool_version=100", "tool_version=101"));
                    Assert.True((bool)Env.Call(form, "needUpdateNewVersion"));
                    File.WriteAllText(noCheck, "");
                    Assert.False((bool)Env.Call(form, "needUpdateNewVersion"));

                    // A Config.ini whose first line lacks SYSTEM is refused with a warning.
                    byte[] before = File.ReadAllBytes(config);
                    EditStub("fixture/IxlaDex/Config.ini", t => "[INFO]\n" + t.Replace("FromToolServer", "Refused"));
                    Assert.False((bool)Env.Call(form, "downloadConfig"));
                    Assert.Equal(before, File.ReadAllBytes(config));
                    Assert.Equal("Warning", env.Dialogs.Last().Split('|')[0]);
                    EditStub("fixture/IxlaDex/Config.ini", t => "");
                    Assert.False((bool)Env.Call(form, "downloadConfig"));
                    Assert.Equal(before, File.ReadAllBytes(config));

                    // A tool server that cannot be read asks for no update.
                    File.Delete(noCheck);
                    Env.Ini("Config/Config.ini", "SYSTEM", "tool_location", "Missing");
                    Assert.False((bool)Env.Call(form, "needUpdateNewVersion"));
                }
            }
            finally
            {
                File.WriteAllText(noCheck, "");
                File.Delete(updateTime);
            }
        }

        [Fact]
        public void SessionStopsAtRefusedLoginAndAtMissingOrForeignKeyBeforeTheProfile()
        {
            using (Env env = new Env())
            {
                Form1 form = StartOnStub();
                Env.Ini("Config/Config.ini", "SYSTEM", "login", "1");
                InsertCard(StubPkgLine);
                Func<string, string, string> start = (email, passwd) =>
                {
                    Env.Get<TextBox>(form, "textBox_email").Text = email;
                    Env.Get<TextBox>(form, "textBox_passwd").Text = passwd;
                    return Assert.Single(DialogsOf(env, () => OnWorker(form, "welcomeStartThreadFunc", "Checking")));
                };

                string shown = start("nobody@example.com", "demo1234");
                Assert.Contains(Env.Dict("TR_LoginFailed") + Environment.NewLine + Env.Dict("TR_EmailError"), shown);
                shown = start("demo@example.com", "wrong");
                Assert.Contains(Env.Dict("TR_LoginFailed") + Environment.NewLine + Env.Dict("TR_PasswdError"), shown);

                // Logged in; the card has no key file, then one that is not this device's.
                Assert.Contains(Env.Dict("TR_KeyNotFound"), start("demo@example.com", "demo1234"));
                Assert.Equal(101, Env.Get<int>(form, "m_accountId"));
                Env.Write(Path.Combine(m_card, "Polnav6", "Map", DeviceId + ".key"), Uuid + "+0123456789abcdef\n");
                Assert.Contains(Env.Dict("TR_KeyFormatError"), start("demo@example.com", "demo1234"));
                Assert.Equal("", Env.Get<string>(Part("Model_Info"), "Model_Name"));

                // Behind the key check: the device info upload (the stand-in answers 1 only when
                // sum is checkSum1013(uuid + device id)) and the device profile; a model without
                // one is unknown.
                Assert.False((bool)DeviceInfo.GetMethod("Load").Invoke(null, new object[] { Env.StubUrl, "NOPROFILE", U.UUID }));
                EditStub("profiles/DEMO1.json", t => t.Replace("\"nt\": 0, \"other_price\": \"\"", "\"nt\": 960, \"other_price\": \"USD 30\""));
                int err = 0;
                Assert.True(Env.Get<Web>(form, "m_web").UploadDevInfo(Env.Get<string>(form, "m_server"), 101, U.Model, U.UUID, U.DeviceId, U.GetUsbFud(), ref err));
                Assert.True(LoadProfile());
                Assert.Equal("2024-01-01 ~ 2027-01-01", Env.Get<string>(Part("Warranty"), "Period"));
                Assert.False(Env.Get<bool>(Part("Warranty"), "Expired"));
                Assert.Equal(960, Env.Get<int>(Part("Price"), "NT"));
                Assert.Equal("USD 30", Env.Get<string>(Part("Price"), "Other_Price"));
                Assert.Equal(Env.StubUrl + "/maps/DEMO1.zip", Env.Get<string>(Part("Model_Info"), "Download_Url"));
                object map = Assert.Single((ArrayList)Part("FreeMapList"));
                Assert.Equal("DemoLand", Env.Get<string>(map, "map_name"));
                Assert.Equal("HERE.011610", Env.Get<string>(map, "map_version"));
                Assert.Empty((ArrayList)Part("NeedBuyMapList"));

                // A later device without a profile, or with no answer, keeps nothing of this one.
                foreach (string server in new[] { Env.StubUrl, NoServer })
                {
                    Assert.False((bool)DeviceInfo.GetMethod("Load").Invoke(null, new object[] { server, "NOPROFILE", U.UUID }));
                    Assert.Equal("", Env.Get<string>(Part("Warranty"), "Period"));
                    Assert.Equal(0, Env.Get<int>(Part("Price"), "NT"));
                }
            }
        }

        [Fact]
        public void CardMapIsUpToDateOutOfDateOrKeyExpiredByPackageListAndProfile()
        {
            using (Env env = new Env())
            {
                Form1 form = StartOnStub();
                TabControl pages = Env.Get<TabControl>(form, "tabControl_main");
                Panel[] panels = new[] { "unknownSd", "noUpdate", "mapUpdate", "keyUpdate" }
                    .Select(p => Env.Get<Panel>(form, "checkPage_" + p + "Panel")).ToArray();
                Func<int> check = () =>
                {
                    pages.SelectedIndex = 0;
                    Env.Call(form, "CheckSdMapStatus");
                    Assert.True(Env.Pump(() => pages.SelectedIndex == 2));
                    int lit = Assert.Single(Enumerable.Range(0, 4), i => panels[i].BackColor != Color.LightGray);
                    Assert.Equal(lit, Env.Get<SD>(form, "m_sd").MapState);
                    return lit;
                };

                InsertCard(StubPkgLine);
                Assert.True(LoadProfile());
                Assert.Equal(1, check());

                InsertCard("DEMO1,DemoLand,DemoLand-Navteq000-Gen6.1.2.0-2301D");
                Assert.Equal(2, check());

                EditStub("profiles/DEMO1.json", t => t.Replace("\"expired\": 0", "\"expired\": 1"));
                Assert.True(LoadProfile());
                Assert.Equal(3, check());
                Assert.Empty(env.Dialogs);
            }
        }

        [Fact]
        public void SecretCodeIsRefusedByTheServerAndANonHexOneIsNotSent()
        {
            using (Env env = new Env())
            {
                Form1 form = StartOnStub();
                InsertCard(StubPkgLine);
                Assert.True(LoadProfile());
                Env.Get<TabControl>(form, "tabControl_main").SelectedIndex = 3;
                Func<string, string> send = code =>
                {
                    for (int i = 0; i < 5; i++)
                        Env.Get<TextBox>(form, "keyPage_textBoxSC" + (i + 1)).Text = code.Substring(4 * i, 4);
                    return Assert.Single(DialogsOf(env, () => Env.Call(form, "keyPage_getKeyBtn_Click", null, EventArgs.Empty)));
                };

                string shown = send("0123456789ABCDEF0123");
                Assert.StartsWith("License failed|", shown);
                Assert.Contains(Env.Dict("TR_SC_Incorrect"), shown);

                // No server answers now: a code that were sent would fail with error code -999.
                Env.Set(form, "m_server", NoServer);
                shown = send("0123456789ABCDEF012G");
                Assert.StartsWith("Warning|", shown);
                Assert.Contains(Env.Dict("TR_SC_Incorrect"), shown);
            }
        }

        [Fact]
        public void BuyOnlineRefusesABadEmailAndOpensThePurchasePageWithTheEscapedOne()
        {
            using (Env env = new Env())
            {
                Form1 form = StartOnStub();
                InsertCard(StubPkgLine);
                Assert.True(LoadProfile());
                string server = Env.Get<string>(form, "m_server");
                // As keyPage_buySCIDBtn_Click and buyOnline make it for a model without per-map prices.
                BuyOnlineForm buy = new BuyOnlineForm(server, U.Model, U.DeviceId, Env.Get<string>(form, "m_downloadMapVersion"),
                    Env.Get<int>(Part("Price"), "NT"), Env.Get<string>(Part("Price"), "Other_Price"),
                    Env.Get<TextBox>(form, "textBox_email").Text) { Owner = form };
                buy.Show();
                TextBox email = Env.Get<TextBox>(buy, "input_mailTextBox");
                int recorded = Record().Length;

                email.Text = "demo@example";
                Assert.Equal("Warning", Assert.Single(DialogsOf(env, () => Env.Call(buy, "openBrowserBtn_Click", null, EventArgs.Empty))).Split('|')[0]);
                Assert.False(buy.IsDisposed);

                email.Text = "demo+1&x@example.com";
                Env.Call(buy, "openBrowserBtn_Click", null, EventArgs.Empty);
                Assert.True(buy.IsDisposed);
                Assert.True(Env.Pump(() => Record().Length > recorded));
                Assert.EndsWith("/browser " + server + "/buy_online/diana.jsp?email=demo%2B1%26x%40example.com&device_id=" + DeviceId + "&model=DEMO1",
                    Record().Substring(recorded).Trim());
            }
        }

        [Fact]
        public void ActivationPageFollowsTheTransactionCheckAndRefusesCodes()
        {
            using (Env env = new Env())
            {
                Form1 form = StartOnStub();
                InsertCard(StubPkgLine);
                TabControl pages = Env.Get<TabControl>(form, "tabControl_main");
                GroupBox codeGroup = Env.Get<GroupBox>(form, "groupBox_activation_2");
                Button next = Env.Get<Button>(form, "button_activation_next");
                Func<string, string> activate = code =>
                {
                    for (int i = 0; i < 5; i++)
                        Env.Get<TextBox>(form, "textBox_activation_code" + (i + 1)).Text = code.Length > 4 * i ? code.Substring(4 * i, 4) : "";
                    return string.Join("##", DialogsOf(env, () => Env.Call(form, "Activation_button_Start_Click", null, EventArgs.Empty)));
                };

                // No transaction for this device (-3): the code group opens, Next stays off.
                pages.SelectedIndex = 5;
                Assert.True(Env.Pump(() => codeGroup.Enabled));
                Assert.False(next.Enabled);

                string refused = activate("0123456789ABCDEF0123");
                Assert.StartsWith("Warning|", refused);
                Assert.Contains(Env.Dict("TR_Bad_Activation_Code"), refused);
                Assert.DoesNotContain("##", refused);

                // No server answers now: a 20-character code goes out and fails, a short one does not.
                Env.Set(form, "m_server", NoServer);
                Assert.Contains(Env.Dict("TR_NetworkError"), activate("0123456789ABCDEF0123"));
                Assert.Equal(refused, activate("0123456789ABCDEF"));

                // A transaction on record (0): Next instead of the code group.
                Env.Set(form, "m_server", Env.StubUrl);
                EditStub("licence.json", t => t.Replace("\"transaction\": -3", "\"transaction\": 0"));
                pages.SelectedIndex = 0;
                pages.SelectedIndex = 5;
                Assert.True(Env.Pump(() => next.Enabled));
                Assert.False(codeGroup.Enabled);

                // Any other answer is shown, and neither opens.
                EditStub("licence.json", t => t.Replace("\"transaction\": 0", "\"transaction\": 7"));
                pages.SelectedIndex = 0;
                string shown = Assert.Single(DialogsOf(env, () => pages.SelectedIndex = 5));
                Assert.Contains("error code: 7", shown);
                Assert.False(next.Enabled || codeGroup.Enabled);
            }
        }

        [Fact]
        public void WebClientReadsLoginAndToolVersionAndReportsNoServer()
        {
            using (Env env = new Env())
            {
                int err = 1;
                Web web = new Web();
                Assert.Equal(101, web.MtxLogin(Env.StubUrl, "demo@example.com", "demo1234", ref err));
                Assert.Equal(0, err);
                EditStub("accounts.json", t => t.Replace("demo1234", "p&w+d #1"));
                Assert.Equal(101, web.MtxLogin(Env.StubUrl, "demo@example.com", "p&w+d #1", ref err));
                Assert.Equal(100, web.GetToolVersion(U.GetToolServer("") + "/System.ini", ref err));
                Assert.Equal(0, err);

                Web none = new Web();
                Assert.Equal(0, none.MtxLogin(NoServer, "demo@example.com", "demo1234", ref err));
                Assert.Equal(-1, err);
                Assert.False(none.UploadDevInfo(NoServer, 101, "DEMO1", Uuid, DeviceId, "", ref err));
                Assert.Equal(-1, err);
                Assert.Equal(0, none.GetToolVersion(NoServer + "/System.ini", ref err));
                Assert.Equal(-1, err);
                Assert.Empty(env.Dialogs);
            }
        }
    }
}
