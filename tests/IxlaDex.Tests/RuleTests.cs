using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using IxlaDex;
using Xunit;

namespace IxlaDex.Tests
{
    /// <summary>The rules under the jobs in Utility, Device_Info, Log and Tr.</summary>
    public class RuleTests : IDisposable
    {
        static readonly Utility U = Utility.Instance;
        const BindingFlags All = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly string m_tmp = Path.Combine(Path.GetTempPath(), "ixla_rules_" + Guid.NewGuid().ToString("N"));

        public RuleTests() { Directory.CreateDirectory(m_tmp); }
        public void Dispose() { Directory.Delete(m_tmp, true); }

        string F(string name, params string[] lines)
        {
            string path = Path.Combine(m_tmp, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return path;
        }

        static string[] Lines(string path) { return File.ReadAllLines(path).Where(l => l.Length > 0).ToArray(); }
        static Type T(string name) { return typeof(Utility).Assembly.GetType("IxlaDex." + name); }
        static object S(Type t, string field) { return t.GetField(field, All).GetValue(null); }
        static void S(Type t, string field, object value) { t.GetField(field, All).SetValue(null, value); }

        [Fact]
        public void DeviceIdCheckLetterIsSumOfFirstElevenBytesMod26()
        {
            foreach (Func<string, bool> valid in new Func<string, bool>[] { U.checkDeviceIdFormat, U.ValidateDeviceId })
            {
                Assert.True(valid("HHHHHHHHHHFK"));   // 10*72 + 70 = 790, 790 % 26 = 10, 'A' + 10 = 'K'
                Assert.False(valid("HHHHHHHHHHFL"));
                Assert.False(valid("HHHHHHHHHHFK0")); // 13 characters
            }
            string id = U.quareriaUuid2DeviceId("00000000ABCD1234ffff");
            Assert.StartsWith("RABCD12349R", id);
            Assert.True(U.ValidateDeviceId(id));
        }

        [Fact]
        public void KeyReplyGivesCodePlusKeyLinesAndStopsAtError()
        {
            using (Env env = new Env())
            {
                string ok = F("ok.xml", "<reply>", "<ret_code ret_message=\"successful\">0</ret_code>", "<device_id>D1</device_id>",
                    "<license_key map_code=\"M1\">K1</license_key>", "<license_key map_code=\"M2\">K2</license_key>", "</reply>");
                string bad = F("bad.xml", "<license_key map_code=\"M1\">K1</license_key>", "<ret_code ret_message=\"failed\">-5</ret_code>",
                    "<license_key map_code=\"M2\">K2</license_key>");
                string none = F("none.xml", "<ret_code ret_message=\"successful\">0</ret_code>");
                string key = Path.Combine(m_tmp, "k.key");

                Assert.Equal(1, U.parseKey(ok, key));
                Assert.Equal(new[] { "M1+K1", "M2+K2" }, Lines(key));
                File.Delete(key);
                Assert.Equal(-5, U.parseKey(bad, key));
                Assert.Equal(-9999, U.parseKey(none, key));
                Assert.False(File.Exists(key));

                // Part two counts the keys and shows the error.
                Assert.Equal(2, U.ParseKey(ok, key));
                Assert.Equal(new[] { "M1+K1", "M2+K2" }, Lines(key));
                File.Delete(key);
                Assert.Equal(-5, U.ParseKey(bad, key));
                Assert.Equal(0, U.ParseKey(none, key));
                Assert.False(File.Exists(key));
                Assert.Single(env.Dialogs);
            }
        }

        [Fact]
        public void KeyIsValidOnlyWhenItCoversEveryPackageCodeAfterHeader()
        {
            string pkg = F("p.lst", "HEAD+x", "M1+a", "no plus line", "M2+b");
            string headerOnly = F("h.lst", "HEAD+x");
            foreach (Func<string, string, bool> valid in new Func<string, string, bool>[] { U.checkKeyValid, U.CheckKeyValid })
            {
                Assert.True(valid(F("all.key", "M2+k2", "M1+k1"), pkg));
                Assert.False(valid(F("one.key", "M1+k1", "M2"), pkg));
                Assert.False(valid(F("prefix.key", "M1+k1", "M22+k2"), pkg));
                Assert.False(valid(F("all.key", "HEAD+k"), headerOnly));
            }
        }

        [Fact]
        public void KeyEditsReduceTo1HAndMergeWithoutRepeats()
        {
            string pkg = F("p.lst", "HEAD", "N@1H+abc");
            foreach (Func<string, string, bool> reduce in new Func<string, string, bool>[] { U.reduceKeyTo1H, U.ReduceKeyTo1H })
            {
                string key = F("r.key", "Model.F150+m", "S@1H+k2", "N@1H+k1", "N@1H+k1+x", "@X+k3");
                Assert.True(reduce(key, pkg));
                Assert.Equal(new[] { "Model.F150+m", "N@1H+k1", "@X+k3" }, File.ReadAllLines(key));
                Assert.False(reduce(Path.Combine(m_tmp, "missing.key"), pkg));
                // Without the package list the key file stays whole.
                Assert.False(reduce(key, Path.Combine(m_tmp, "missing.lst")));
                Assert.Equal(new[] { "Model.F150+m", "N@1H+k1", "@X+k3" }, File.ReadAllLines(key));
            }

            string dest = F("d.key", "A+1", "B+2");
            Assert.True(U.merge(F("s.key", "B+2", "C+3"), dest));
            Assert.Equal(new[] { "A+1", "B+2", "C+3" }, File.ReadAllLines(dest));
            string fresh = Path.Combine(m_tmp, "new.key");
            Assert.True(U.merge(Path.Combine(m_tmp, "s.key"), fresh));
            Assert.Equal(new[] { "B+2", "C+3" }, File.ReadAllLines(fresh));
            Assert.False(U.merge(Path.Combine(m_tmp, "nosrc.key"), dest));
        }

        [Fact]
        public void PackageListCodesReplaceModelAndOutOfDate()
        {
            using (new Env())
            {
                Assert.Equal("M1,M2,", U.getMapCodesFromPkg(F("p.lst", "HEAD+x", "M1+a", "M2+b", "broken", "M3+c")));
                Assert.Equal("", U.getMapCodesFromPkg(Path.Combine(m_tmp, "none.lst")));

                Env.Ini("Config/Config.ini", "STANDARD_MODEL", "models", "STD1, STD2");
                Env.Ini("Config/Config.ini", "REPLACE_MODEL", "STD1", "OLD1");
                Env.Ini("Config/Config.ini", "REPLACE_MODEL", "STD2", "OLD2,OLD3");
                Assert.Equal("STD2", U.getReplaceModel("OLD3"));
                Assert.Equal("NEW9", U.getReplaceModel("NEW9"));

                string sd = F("sd.lst", "F150,EU,V1", "M1+a");
                foreach (Func<string, string, bool> same in new Func<string, string, bool>[] { U.isMapOutOfDate, U.IsMapOutOfDate })
                {
                    Assert.True(same(sd, F("w1.lst", "F150,EU,V1", "M9+z")));
                    Assert.False(same(sd, F("w2.lst", "F150,EU,V2", "M1+a")));
                    Assert.False(same(F("empty.lst"), sd));
                }
            }
        }

        [Fact]
        public void MapVersionYearQuarterAndHereNames()
        {
            Assert.Equal("2019Q4", U.Version2YearQuarter("NAVTEQ.011140"));
            Assert.Equal("2021Q1", U.Version2YearQuarter("HERE.011310"));
            Assert.Equal("SouthA-Gen6.1.2.0-1605D", U.Version2YearQuarter("SouthA-Gen6.1.2.0-1605D"));
            Assert.Equal("HERE.011140_TomTom", Utility.Navteq2Here("NAVTEQ.011140_TA"));
            Assert.Equal("NAVTEQ.011140_TA", Utility.Here2Navteq("HERE.011140_TomTom"));
        }

        [Fact]
        public void CardInfoFallsBackToModelAtDeviceIdAndKeyFileFollowsCard()
        {
            using (new Env())
            {
                F("carinfo/pinfo.txt", "Model=F150-EU", "DeviceID=HHHHHHHHHHFK", "UUID=a=b");
                U.ExtDrive = m_tmp;
                U.CarInfoPath = "\\carinfo";
                Assert.Equal("F150-EU", U.Model);
                Assert.Equal("F150-EU@HHHHHHHHHHFK", U.UUID);
                string model = "", uuid = "", id = "";
                U.CarInfoPath = "\\nothing";
                Assert.False(U.GetDeviceInfo(ref model, ref uuid, ref id));
                Assert.Equal("@", uuid);

                F("carinfo/pinfo.txt", "Model=F150-EU", "DeviceID=HHHHHHHHHHFK", "UUID=U-1");
                U.ExtDrive = m_tmp;
                U.CarInfoPath = "\\carinfo";
                Assert.Equal("U-1", U.UUID);
                string card = m_tmp + "\\carinfo\\";
                Assert.Equal(card + "U-1.key", U.GetUsbKeyFile());
                F("carinfo/HHHHHHHHHHFK.key");
                Assert.Equal(card + "U-1.key", U.GetUsbKeyFile());
                F("carinfo/HHHHHHHHHHFK.key", "M1+k");
                Assert.Equal(card + "HHHHHHHHHHFK.key", U.GetUsbKeyFile());

                F("Polnav6/pinfo.txt", "Model=F150-EU", "DeviceID=AAAAAAAAAAAN");
                U.ExtDrive = m_tmp;
                U.Removable = true;
                U.JaltevelHeader = "Polnav6";
                U.CarInfoPath = "";
                Assert.Equal(m_tmp + "\\Polnav6\\Map\\AAAAAAAAAAAN.key", U.GetUsbKeyFile());
            }
        }

        [Fact]
        public void ColoursFallBackFromModelToPrefixToDefault()
        {
            string saved = Env.Get<string>(U, "m_displayModel");
            try
            {
                using (new Env())
                {
                    foreach (string[] s in new[] {
                        new[] { "TEXT_COLOR", "F150-EU", "1,2,3" }, new[] { "TEXT_COLOR", "F1*", "4,5,6" },
                        new[] { "TEXT_COLOR", "default", "7,8,9" }, new[] { "TEXT_COLOR", "K-ME-UM", "10,11,12" },
                        new[] { "TEXT_COLOR", "BAD", "1,2" },
                        new[] { "HIGHLIGHT_COLOR", "F1*", "4,4,4" }, new[] { "HIGHLIGHT_COLOR", "default", "9,9,9" },
                        new[] { "BUTTON_COLOR", "F150-EU", "1,1,1|2,2,2" }, new[] { "BUTTON_COLOR", "default", "3,3,3" } })
                        Env.Ini("Config/Config.ini", s[0], s[1], s[2]);
                    U.ExtDrive = "";
                    Func<string, Func<Color>, int> with = (model, get) =>
                    {
                        Env.Set(U, "m_displayModel", "");
                        U.Model = model;
                        return get().ToArgb();
                    };
                    Func<int, int, int, int> rgb = (r, g, b) => Color.FromArgb(r, g, b).ToArgb();

                    Assert.Equal(rgb(1, 2, 3), with("F150-EU", U.GetTextColorByModel));
                    Assert.Equal(rgb(4, 5, 6), with("F160", U.GetTextColorByModel));
                    Assert.Equal(rgb(7, 8, 9), with("F1", U.GetTextColorByModel));
                    Assert.Equal(rgb(10, 11, 12), with("K-ME-PROJ008", U.GetTextColorByModel));
                    Assert.Equal(rgb(0, 0, 192), with("BAD", U.GetTextColorByModel));

                    Assert.Equal(rgb(4, 4, 4), with("F160", U.GetSelectedColorByModel));
                    Assert.Equal(rgb(2, 3, 255), with("X9000", U.GetSelectedColorByModel)); // no default here

                    Assert.Equal(rgb(1, 1, 1), with("F150-EU", () => U.GetButtonColorByModel(true)));
                    Assert.Equal(rgb(2, 2, 2), with("F150-EU", () => U.GetButtonColorByModel(false)));
                    Assert.Equal(rgb(25, 70, 155), with("X9000", () => U.GetButtonColorByModel(true))); // default lacks '|'
                }
            }
            finally
            {
                Env.Set(U, "m_displayModel", saved);
            }
        }

        [Fact]
        public void DeviceInfoSampleAndPartialJsonKeepOtherBlocks()
        {
            Type di = T("Device_Info");
            string[] fields = { "Model_Info", "Warranty", "Price", "FreeMapList", "NeedBuyMapList", "ModelSeparatedMapList" };
            object[] saved = fields.Select(f => S(di, f)).ToArray();
            try
            {
                using (Env env = new Env())
                {
                    for (int i = 0; i < 3; i++)
                        S(di, fields[i], Activator.CreateInstance(saved[i].GetType()));
                    for (int i = 3; i < 6; i++)
                        S(di, fields[i], null);
                    Func<string, object> part = f => S(di, f);

                    di.GetMethod("Test").Invoke(null, null);
                    object info = part("Model_Info");
                    Assert.Equal("F150-EU", Env.Get<string>(info, "Model_Name"));
                    Assert.True(Env.Get<bool>(info, "Warranty_By_FUD") && Env.Get<bool>(info, "Separated_Map_Download"));
                    Assert.False(Env.Get<bool>(info, "Allow_No_Key") || Env.Get<bool>(info, "Keep_History"));
                    Assert.Equal(36, Env.Get<int>(info, "Warranty_Month"));
                    Assert.Equal("2021-07-20 ~ 2024-07-20", Env.Get<string>(part("Warranty"), "Period"));
                    ArrayList sep = (ArrayList)part("ModelSeparatedMapList");
                    Assert.Equal(3, sep.Count);
                    Assert.Equal("191365092", Env.Get<string>(sep[0], "file_size"));
                    Assert.Equal("http://maptool.example/update//AustriaSwitzerland_NT_NAVTEQ.011140_200221.zip", Env.Get<string>(sep[0], "map_file"));
                    Assert.Empty((ArrayList)part("FreeMapList"));

                    string json = "{'warranty':{'period':'P2','expired':1},'price':{'nt':7,'other_price':'$1'}," +
                        "'need_buy_maps':[{'model':'A','map_version':'NAVTEQ.011140','price':{'nt':5,'other_price':'x'}},{'model':'B','price':'5'},{'model':'C'}]," +
                        "'downloadable_maps':[{'model':'F','download_url':'u','map_server':'s','price':{'nt':9}}]}";
                    di.GetMethod("parse", All).Invoke(null, new object[] { json.Replace('\'', '"') });
                    Assert.Equal("F150-EU", Env.Get<string>(info, "Model_Name"));
                    Assert.Equal(3, sep.Count);
                    Assert.True(Env.Get<bool>(part("Warranty"), "Expired"));
                    Assert.Equal(7, Env.Get<int>(part("Price"), "NT"));
                    ArrayList buy = (ArrayList)part("NeedBuyMapList");
                    Assert.Single(buy);
                    Assert.Equal("HERE.011140", Env.Get<string>(buy[0], "map_version"));
                    Assert.Equal(5, Env.Get<int>(buy[0], "price"));
                    ArrayList free = (ArrayList)part("FreeMapList");
                    Assert.Equal("u", Env.Get<string>(free[0], "map_file"));
                    Assert.Equal(0, Env.Get<int>(free[0], "price"));
                    env.CloseDialogs();
                    Assert.Equal(2, env.Dialogs.Count); // model_rule missing, need_buy_maps bad price
                }
            }
            finally
            {
                for (int i = 0; i < 6; i++)
                    S(di, fields[i], saved[i]);
            }
        }

        [Fact]
        public void LogKeepsThirtyFilesAndWritesDebugOnlyWithMarker()
        {
            Type log = T("Log");
            string[] fields = { "m_singletonLog", "m_debug", "m_logFileName" };
            object[] saved = fields.Select(f => S(log, f)).ToArray();
            string dir = Path.Combine(Env.Dir, "Log"), debug = Path.Combine(Env.Dir, "debug.txt");
            Type status = T("Log_Status");
            Action open = () =>
            {
                S(log, "m_singletonLog", null);
                log.GetMethod("Instance").Invoke(null, null);
            };
            Action<string, int> write = (text, st) =>
                log.GetMethod("writeLog").Invoke(log.GetMethod("Instance").Invoke(null, null), new[] { text, Enum.ToObject(status, st) });
            try
            {
                Directory.CreateDirectory(dir);
                for (int i = 0, n = Math.Max(6, 35 - Directory.GetFiles(dir).Length); i < n; i++)
                    File.WriteAllText(Path.Combine(dir, "00000000_0000" + i.ToString("00") + ".log"), "");
                File.Delete(debug);
                S(log, "m_debug", false);
                open();
                Assert.Equal(29, Directory.GetFiles(dir).Length);
                bool reused = File.Exists((string)S(log, "m_logFileName")); // same second as an earlier log
                write("rt-info", 0);
                write("rt-fail", 1);
                write("rt-dbg1", 2);
                Assert.Equal(reused ? 29 : 30, Directory.GetFiles(dir).Length);
                string text = File.ReadAllText((string)S(log, "m_logFileName"), System.Text.Encoding.Unicode);
                Assert.Contains("系統訊息 ] : rt-info", text);
                Assert.Contains("**錯誤** ] : rt-fail", text);
                Assert.DoesNotContain("rt-dbg1", text);

                File.WriteAllText(debug, "");
                open();
                write("rt-dbg2", 2);
                Assert.Contains("**DBG** ] : rt-dbg2", File.ReadAllText((string)S(log, "m_logFileName"), System.Text.Encoding.Unicode));
            }
            finally
            {
                File.Delete(debug);
                foreach (string f in Directory.GetFiles(dir, "00000000_*.log"))
                    File.Delete(f);
                for (int i = 0; i < 3; i++)
                    S(log, fields[i], saved[i]);
            }
        }

        [Fact]
        public void TrGivesKeyWhenMissingAndTurnsBackslashNIntoLineBreak()
        {
            string saved = Tr.Instance.getLang();
            string dict = Path.Combine(Env.Dir, "Lang", "rt_rules.dict");
            try
            {
                File.WriteAllLines(dict, new[] { "TR_A=one\\ntwo", " TR_B =x=y", "=orphan", "no equals", "TR_C=Grüße" });
                Tr.Instance.setLang("rt_rules.dict");
                Assert.Equal("one\ntwo", Tr.Instance.text("TR_A"));
                Assert.Equal("x=y", Tr.Instance.text("TR_B"));
                Assert.Equal("Grüße", Tr.Instance.text("TR_C"));
                Assert.Equal("TR_MISSING", Tr.Instance.text("TR_MISSING"));
                Assert.Equal("", Tr.Instance.text(""));
                Tr.Instance.setLang("rt_none.dict");
                Assert.Equal("TR_A", Tr.Instance.text("TR_A"));
            }
            finally
            {
                Tr.Instance.setLang(saved);
                File.Delete(dict);
            }
        }
    }
}
