using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using IxlaDex;
using Xunit;

namespace IxlaDex.Tests
{
    /// <summary>
    /// Next on the map status page, the model's maps page, the my-maps page, download
    /// and unpack, the copy to a carinfo unit, the failed page. Each test starts behind card detection: it sets the
    /// card state that detection would set; most place a finished download in the download
    /// folder (the resume path).
    /// </summary>
    public class FlowTests : IDisposable
    {
        const string Id = "HHHHHHHHHHFK";
        static readonly Type DeviceInfo = typeof(Form1).Assembly.GetType("IxlaDex.Device_Info");
        static readonly string[] Statics = { "Model_Info", "Warranty", "FreeMapList", "NeedBuyMapList", "ModelSeparatedMapList" };
        readonly object[] m_saved = Statics.Select(Static).ToArray();
        readonly string m_serverHeader = Utility.Instance.JaltevelHeaderOfServer;
        readonly string m_tmp = Env.NewTempDir();
        readonly string m_root, m_card;

        public FlowTests()
        {
            m_root = Path.Combine(m_tmp, "pkg");
            m_card = Path.Combine(m_tmp, "card");
            foreach (string name in new[] { "Model_Info", "Warranty" })
                SetStatic(name, Activator.CreateInstance(DeviceInfo.GetField(name).FieldType));
        }

        public void Dispose()
        {
            for (int i = 0; i < Statics.Length; i++)
                SetStatic(Statics[i], m_saved[i]);
            Utility.Instance.JaltevelHeaderOfServer = m_serverHeader;
            Utility.Instance.ExtDrive = "";   // also forgets model and device id
            Directory.Delete(m_tmp, true);
        }

        [Fact]
        public void CheckPageNextOpensMapPageOrActsByMapState()
        {
            using (Env env = new Env())
            {
                Form1 form = Start();
                Card(false, "DEMO1");
                SD sd = Env.Get<SD>(form, "m_sd");
                TabControl pages = Env.Get<TabControl>(form, "tabControl_main");
                object info = Static("Model_Info");
                string url = Env.StubUrl + "/maps/DEMO1.zip", download = Path.Combine(m_root, "Download");
                Action next = () => Env.Call(form, "checkPage_nextBtn_Click", null, EventArgs.Empty);
                Env.Set(form, "m_downloadMapUri", url);

                // A separated-download profile: the map is picked on page 6, nothing is downloaded.
                Env.Set(info, "Separated_Map_Download", true);
                sd.MapState = SD.MAP_STATE.NEED_ACTIVATE;
                pages.SelectedIndex = 2;
                next();
                Assert.Equal(6, pages.SelectedIndex);
                Assert.False(Directory.Exists(download));

                // State 0: nothing happens.
                Env.Set(info, "Separated_Map_Download", false);
                sd.MapState = SD.MAP_STATE.NOT_BACKUP_BEFORE_UPDATE;
                pages.SelectedIndex = 2;
                next();
                Assert.Equal(2, pages.SelectedIndex);
                Assert.False(Directory.Exists(download));

                // Key expired: the map of the unit's model is downloaded and unpacked, then the key page.
                sd.MapState = SD.MAP_STATE.NEED_ACTIVATE;
                Downloaded("DEMO1", url, File.ReadAllBytes(Path.Combine(Env.StubData, "maps", "DEMO1.zip")));
                next();
                Assert.Equal(3, pages.SelectedIndex);
                Assert.True(File.Exists(Path.Combine(m_root, "DEMO1", "Polnav6", "package.lst")));
            }
        }

        [Fact]
        public void ModelMapNextCopiesThePickedMapOfAnotherModelAndMarksItAdded()
        {
            using (Env env = new Env())
            {
                Env.UseStub();
                Form1 form = Start();
                Env.Ini("Config/Config.ini", "WINCE_SD", "backup_sd", Path.Combine(m_tmp, "bk"));
                Env.Set(Static("Model_Info"), "Separated_Map_Download", true);
                object picked = NewMap("BALT_B", "Baltic", "V2", "", "", "");
                SetStatic("ModelSeparatedMapList", new ArrayList { NewMap("SEP3", "Base", "V1", "", "", ""), picked });
                TabControl pages = Env.Get<TabControl>(form, "tabControl_main");
                ListView list = Env.Get<ListView>(form, "listView_modelMap");

                // A removable card and a carinfo unit of model SEP3; the picked map is BALT_B's.
                foreach (string header in new[] { "Polnav6", "carinfo" })
                {
                    Card(header == "Polnav6", "SEP3");
                    Env.Write(Path.Combine(m_card, header, "package.lst"), "SEP3,Base,V1");
                    byte[] zip = Zip(header + "/package.lst", "BALT_B,Baltic,V2", header + "/Map/BALT_B.dat", "baltic");
                    Env.Set(picked, "map_file", Served("BALT_B.zip", zip));
                    Downloaded("BALT_B", Env.StubUrl + "/maps/BALT_B.zip", zip);
                    if (Directory.Exists(Path.Combine(m_root, "BALT_B")))
                        Directory.Delete(Path.Combine(m_root, "BALT_B"), true);
                    Env.Get<SD>(form, "m_sd").MapState = SD.MAP_STATE.BACKUPED_BEFORE_UPDATE;
                    pages.SelectedIndex = 6;
                    list.Items[1].Selected = true;
                    Env.Get<Button>(form, "button_modelMap_next").PerformClick();

                    Assert.Equal("baltic", File.ReadAllText(Path.Combine(m_card, header, "Map", "BALT_B.dat")));
                    Assert.True(File.Exists(Path.Combine(m_card, header == "Polnav6" ? header : "", "add_map.txt")));
                    // The licence stand-in refuses BALT_B's keys.
                    Assert.Contains(env.Dialogs, d => d.StartsWith("Error|"));
                    Assert.Equal(8, pages.SelectedIndex);
                }
            }
        }

        [Fact]
        public void MyMapsPageListsFreeAndNewMapsAndDownloadsThePickedRow()
        {
            using (Env env = new Env())
            {
                Form1 form = Start();
                Card(false, "DEMO1");
                object free = NewMap("DEMO1", "Free Land", "NAVTEQ.011610", "http://127.0.0.1:1/FREE.zip", "", "");
                object bought = NewMap("DEMO1", "Bought Land", "HERE.011310", "http://127.0.0.1:1/BOUGHT.zip", "2024-05-06", "ORD-7");
                object fresh = NewMap("NEW1", "New Land", "NAVTEQ.011140", "http://127.0.0.1:1/NEW.zip", "", "");
                Env.Set(fresh, "price", 1500);
                Env.Set(fresh, "other_price", "EUR 45");
                SetStatic("FreeMapList", new ArrayList { free, bought });
                SetStatic("NeedBuyMapList", new ArrayList { fresh });
                Env.Set(Static("Warranty"), "Period", "2024-01-01 ~ 2027-01-01");
                TabControl pages = Env.Get<TabControl>(form, "tabControl_main"), tabs = Env.Get<TabControl>(form, "tabControl_myMap");
                ListView freeList = Env.Get<ListView>(form, "listView_myMap_freeMap"), newList = Env.Get<ListView>(form, "listView_myMap_newMap");
                Button download = Env.Get<Button>(form, "button_myMap_download");

                pages.SelectedIndex = 7;
                Assert.Equal(2, freeList.Items.Count);
                Assert.Equal(new[] { "Free Land", "Free", "Free" }, Cells(freeList.Items[0], 1, 4, 5));
                Assert.Equal(new[] { "Bought Land", "2024-05-06", "ORD-7" }, Cells(freeList.Items[1], 1, 4, 5));
                Assert.StartsWith("NAVTEQ.011610" + Environment.NewLine, freeList.Items[0].SubItems[2].Text);
                Assert.Equal(new[] { "New Land", "TWD 1500" + Environment.NewLine + "EUR 45" }, Cells(newList.Items[0], 1, 4));
                Assert.Equal("2024-01-01 ~ 2027-01-01", Env.Get<Label>(form, "label_map2_warrantyPeriodVal").Text);

                // A row picks its map; the tab label switches to the purchase tab and drops the pick.
                freeList.Items[1].Selected = true;
                Assert.Same(bought, Env.Get<object>(form, "m_map"));
                Assert.Equal("http://127.0.0.1:1/BOUGHT.zip", Env.Get<string>(form, "m_downloadMapUri"));
                Click(form, "label_myMapTab2");
                Assert.Equal(1, tabs.SelectedIndex);
                Assert.Equal(0, freeList.SelectedItems.Count);
                Assert.Equal(Env.Dict("TR_Purchase"), download.Text);

                // Purchase tab: the new map is downloaded for its model; a failure stays on the page.
                newList.Items[0].Selected = true;
                Assert.Same(fresh, Env.Get<object>(form, "m_map"));
                download.PerformClick();
                Assert.Equal("http://127.0.0.1:1/NEW.zip", Record("NEW1"));
                Assert.Equal(7, pages.SelectedIndex);

                // My-maps tab (its picture): the free map is downloaded; a failure opens the failed page.
                Click(form, "pb_myMapTab1");
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.Equal(Env.Dict("TR_Download"), download.Text);
                freeList.Items[0].Selected = true;
                download.PerformClick();
                Assert.Equal("http://127.0.0.1:1/FREE.zip", Record("DEMO1"));
                Assert.Equal(8, pages.SelectedIndex);

                // A free map of another model is unpacked under its model, and that package is copied.
                byte[] zip = Zip("carinfo/package.lst", "NEW2,Free Land,V1", "Map/NEW2.dat", "new2");
                Env.Set(free, "model", "NEW2");
                Env.Set(free, "map_file", Served("NEW2.zip", zip));
                Downloaded("NEW2", Env.StubUrl + "/maps/NEW2.zip", zip);
                pages.SelectedIndex = 7;
                freeList.Items[0].Selected = true;
                download.PerformClick();
                Assert.Equal("new2", File.ReadAllText(Path.Combine(m_card, "Map", "NEW2.dat")));
            }
        }

        [Fact]
        public void DecompressFormUnpacksRarAndFailsOnDamagedArchive()
        {
            using (new Env())
            {
                byte[] rar = Rar4("Polnav6\\package.lst", "R1,Rar Land,V9", "readme.txt", "hello");
                string file = Path.Combine(m_tmp, "map.rar"), other = Path.Combine(m_tmp, "map.dat"), damaged = Path.Combine(m_tmp, "bad.rar");
                File.WriteAllBytes(file, rar);
                File.WriteAllBytes(other, rar);
                File.WriteAllBytes(damaged, rar.Take(rar.Length - 9).ToArray());   // cut inside the last file

                Assert.True(Decompress(file, Path.Combine(m_tmp, "o1"), false));
                Assert.Equal("R1,Rar Land,V9", File.ReadAllText(Path.Combine(m_tmp, "o1", "Polnav6", "package.lst")));
                Assert.Equal("hello", File.ReadAllText(Path.Combine(m_tmp, "o1", "readme.txt")));
                // Another extension is unpacked only when every archive goes to the RAR extractor.
                Assert.False(Decompress(other, Path.Combine(m_tmp, "o2"), false));
                Assert.True(Decompress(other, Path.Combine(m_tmp, "o3"), true));
                Assert.Equal("hello", File.ReadAllText(Path.Combine(m_tmp, "o3", "readme.txt")));
                Assert.False(Decompress(damaged, Path.Combine(m_tmp, "o4"), false));
            }
        }

        [Fact]
        public void UnpackedDownloadGivesServerHeaderAndVersionOnlyFromASinglePackageList()
        {
            using (Env env = new Env())
            {
                Form1 form = Start();
                byte[] rar = Rar4("Polnav6\\package.lst", "R1,Rar Land,RarLand-2402D", "Polnav6\\Map\\R1.dat", "map");
                string url = Served("R1.rar", rar);
                Downloaded("R1", url, rar);

                Assert.True((bool)Env.Call(form, "dlAndUnzipForm", url, "R1"));
                Assert.Equal("map", File.ReadAllText(Path.Combine(m_root, "R1", "Polnav6", "Map", "R1.dat")));
                Assert.Equal("\\Polnav6", Utility.Instance.JaltevelHeaderOfServer.Replace('/', '\\'));
                Assert.Equal("RarLand-2402D", Env.Get<string>(form, "m_downloadMapVersion"));

                // A second package.lst in the unpacked tree: no header can be told, so it fails.
                Env.Write(Path.Combine(m_root, "R1", "Old", "package.lst"), "R1,Old,V1");
                Utility.Instance.JaltevelHeaderOfServer = "\\Before";
                Assert.False((bool)Env.Call(form, "dlAndUnzipForm", url, "R1"));
                Assert.Equal("\\Before", Utility.Instance.JaltevelHeaderOfServer);
                Assert.Contains(env.Dialogs, d => d.Contains("package.lst not found"));
            }
        }

        [Fact]
        public void DownloadFormHandsBackTheCompleteArchiveOnlyForItsRecordedUrl()
        {
            using (new Env())
            {
                Env.Ini("Config/System.ini", "PACKAGE", "root", m_root);
                byte[] rar = Rar4("a.txt", "a");
                string url = Served("R2.rar", rar), archive = Path.Combine(m_root, "Download", "R2.rar");
                Downloaded("R2", url, rar);

                Assert.Equal(archive, Download(url, "R2").Replace('\\', '/'));
                Assert.Equal(rar, File.ReadAllBytes(archive));

                // A partial download is finished from where it stopped, or started over when the
                // server ignores the range.
                foreach (string from in new[] { url, ServedWithoutRanges(rar) })
                {
                    File.Delete(archive);
                    Env.Write(Path.Combine(m_root, "Download", "R2.txt"), from + "\n");
                    File.WriteAllBytes(Path.Combine(m_root, "Download", "R2.DownloadMap"), rar.Take(20).ToArray());
                    Assert.Equal(archive, Download(from, "R2").Replace('\\', '/'));
                    Assert.Equal(rar, File.ReadAllBytes(archive));
                }
                int err = 0;
                Assert.True(new Web().DownloadMap(url, ref err));
                Assert.Equal(rar, File.ReadAllBytes(Path.Combine(m_root, "Download", ".rar")));

                // Recorded for another URL: the old archive is dropped and the new URL recorded
                // before the download (which fails here).
                Assert.Equal("", Download("http://127.0.0.1:1/R2.rar", "R2"));
                Assert.False(File.Exists(archive));
                Assert.Equal("http://127.0.0.1:1/R2.rar", Record("R2"));
            }
        }

        [Fact]
        public void UpdateOfCarinfoUnitCopiesPackageKeepsPinfoAndFailsOnRefusedKeys()
        {
            using (Env env = new Env())
            {
                Env.UseStub();
                Form1 form = Start();
                Card(false, "CAR1");
                Env.Write(Path.Combine(m_card, "carinfo", "package.lst"), "CAR1,Land,V1");
                // Folders only: copyMapKeyToSD names top-level files by FileInfo.ToString(), which
                // is the full path under Mono, so those are not copied here.
                byte[] zip = Zip("carinfo/pinfo.txt", "Model=OTHER", "carinfo/package.lst", "CAR1,Land,V2",
                    "Map/CAR1.dat", "map v2");
                string url = Served("CAR1.zip", zip);
                Downloaded("CAR1", url, zip);
                Env.Get<SD>(form, "m_sd").MapState = SD.MAP_STATE.BACKUPED_BEFORE_UPDATE;

                string keyReply = Path.Combine(Env.Dir, "key", Id + ".xml");
                File.Delete(keyReply);

                Env.Call(form, "startDownloadMap", url, "CAR1");

                Assert.Equal("CAR1,Land,V2", File.ReadAllText(Path.Combine(m_card, "carinfo", "package.lst")));
                Assert.Equal("map v2", File.ReadAllText(Path.Combine(m_card, "Map", "CAR1.dat")));
                Assert.StartsWith("Model=CAR1", File.ReadAllText(Path.Combine(m_card, "carinfo", "pinfo.txt")));
                // The licence stand-in refuses the keys: the update ends on the failed page.
                Assert.Contains("out_warranty", File.ReadAllText(keyReply));
                Assert.Contains(env.Dialogs, d => d.StartsWith("Error|"));
                Assert.False(form.m_result);
                Assert.Equal(8, Env.Get<TabControl>(form, "tabControl_main").SelectedIndex);

                // In valrovan mode nothing is copied, and a try after that failure asks for the keys again.
                Env.Set(form, "m_valrovanMode", true);
                Env.Write(Path.Combine(m_card, "Polnav6", "package.lst"), "CAR1,Land,V2");
                File.Delete(keyReply);
                Env.Call(form, "copyMapKeyToSD");
                Assert.True(File.Exists(keyReply));
                Env.Set(form, "m_valrovanMode", false);

                // The map cannot be registered for the account: no key, and the step fails.
                Env.Set(form, "m_accountId", 101);
                Env.Set(form, "m_map", NewMap("CAR1", "Land", "V2", url, "", ""));
                Env.Set(form, "m_server", "http://127.0.0.1:1");
                Assert.False((bool)Env.Call(form, "compensateKey", ""));
                Assert.True(Env.Pump(() => env.Dialogs.Any(d => d.Contains(Env.Dict("TR_NetworkError")))));
            }
        }

        [Fact]
        public void FailedPageNamesPackageAndBackupAndRecordsRemovableCardForRecovery()
        {
            string recover = Path.Combine(Env.Dir, "recover.txt");
            byte[] saved = File.Exists(recover) ? File.ReadAllBytes(recover) : null;
            try
            {
                using (Env env = new Env())
                {
                    Form1 form = Start();
                    Env.Ini("Config/Config.ini", "WINCE_SD", "backup_sd", Path.Combine(m_tmp, "bk"));
                    TabControl pages = Env.Get<TabControl>(form, "tabControl_main");
                    Label status = Env.Get<Label>(form, "label_failedPage_status");
                    SD sd = Env.Get<SD>(form, "m_sd");
                    string folder = m_root + "\\DEMO1";
                    File.Delete(recover);

                    // A unit with carinfo: the page names both, nothing goes to recover.txt.
                    Card(false, "DEMO1");
                    pages.SelectedIndex = 8;
                    Assert.Contains(folder, status.Text);
                    Assert.Contains(sd.getBackupPath(), status.Text);
                    Assert.StartsWith(Path.Combine(m_tmp, "bk", Id + "_"), sd.getBackupPath().Replace('\\', '/'));
                    Assert.False(File.Exists(recover));
                    Env.Get<Button>(form, "button_failedPage_tryAgain").PerformClick();
                    Assert.Equal(0, pages.SelectedIndex);

                    // A removable card: the same, and an entry in recover.txt.
                    Card(true, "DEMO1");
                    pages.SelectedIndex = 8;
                    Assert.Contains(folder, status.Text);
                    Assert.Contains(sd.getBackupPath(), status.Text);
                    string[] entry = File.ReadAllLines(recover);
                    Assert.StartsWith("[ ", entry[0]);
                    Assert.Equal("Device Information: model=DEMO1, device_id=" + Id, entry[1]);
                    string text = string.Join("\n", entry.Skip(2));
                    Assert.Contains(Env.Dict("TR_CopyMapFail_SD").Split('\n')[1], text);
                    Assert.Contains(folder, text);
                    Assert.Contains(sd.getBackupPath(), text);
                    Env.Get<Button>(form, "button_failedPage_tryAgain").PerformClick();
                    Assert.Equal(0, pages.SelectedIndex);
                }
            }
            finally
            {
                if (saved == null)
                    File.Delete(recover);
                else
                    File.WriteAllBytes(recover, saved);
            }
        }

        // ---- helpers ----

        static object Static(string name) { return DeviceInfo.GetField(name).GetValue(null); }
        static void SetStatic(string name, object value) { DeviceInfo.GetField(name).SetValue(null, value); }

        Form1 Start()
        {
            Form1 form = Env.Start();
            Assert.True(Utility.Instance.SysReady);
            Env.Ini("Config/System.ini", "PACKAGE", "root", m_root);
            return form;
        }

        /// <summary>The card state that detection sets for a unit with carinfo or a removable card.</summary>
        void Card(bool removable, string model)
        {
            Env.Write(Path.Combine(m_card, removable ? "Polnav6" : "carinfo", "pinfo.txt"), "Model=" + model + "\nDeviceID=" + Id + "\nUUID=U-1\n");
            Utility.Instance.ExtDrive = removable ? m_card : m_card + "/";   // detection gives the drive root
            Utility.Instance.Removable = removable;
            Utility.Instance.CarInfoPath = removable ? "" : "\\carinfo";
            Utility.Instance.JaltevelHeader = removable ? "Polnav6" : "";
        }

        /// <summary>Puts an archive where the web stand-in serves it; returns its URL.</summary>
        static string Served(string name, byte[] archive)
        {
            File.WriteAllBytes(Path.Combine(Env.StubData, "maps", name), archive);
            return Env.StubUrl + "/maps/" + name;
        }

        /// <summary>A finished download of url for model, as Web.DownloadMapWithResume leaves it.</summary>
        void Downloaded(string model, string url, byte[] archive)
        {
            Env.Write(Path.Combine(m_root, "Download", model + ".txt"), url + "\n");
            File.WriteAllBytes(Path.Combine(m_root, "Download", model + Path.GetExtension(url)), archive);
        }

        /// <summary>Serves archive on a port of its own, whole to every request, whatever its range.</summary>
        static string ServedWithoutRanges(byte[] archive)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(prefix);
            server.Start();
            new System.Threading.Thread(() =>
            {
                while (server.IsListening)
                {
                    try
                    {
                        HttpListenerResponse response = server.GetContext().Response;
                        response.ContentLength64 = archive.Length;
                        response.OutputStream.Write(archive, 0, archive.Length);
                        response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            return prefix + "R2.rar";
        }

        string Record(string model) { return File.ReadAllLines(Path.Combine(m_root, "Download", model + ".txt"))[0]; }

        static string Download(string url, string model)
        {
            using (DownloadMapForm form = new DownloadMapForm(url, model))
            {
                form.ShowDialog();
                return form.DownloadFile;
            }
        }

        static bool Decompress(string archive, string folder, bool always)
        {
            using (DecompressForm form = new DecompressForm(archive, folder) { AlwaysUncompress = always })
            {
                form.ShowDialog();
                return form.Result;
            }
        }

        static void Click(Form1 form, string control)
        {
            Env.Call(Env.Get<Control>(form, control), "OnClick", EventArgs.Empty);
        }

        static string[] Cells(ListViewItem item, params int[] columns)
        {
            return columns.Select(i => item.SubItems[i].Text).ToArray();
        }

        static object NewMap(string model, string name, string version, string url, string date, string order)
        {
            object map = Activator.CreateInstance(typeof(Form1).Assembly.GetType("IxlaDex.Map"), true);
            foreach (var f in new[] { Tuple.Create("model", model), Tuple.Create("map_name", name), Tuple.Create("map_version", version),
                Tuple.Create("map_file", url), Tuple.Create("purchase_date", date), Tuple.Create("order_no", order) })
                Env.Set(map, f.Item1, f.Item2);
            return map;
        }

        static byte[] Zip(params string[] nameText)
        {
            using (ZipFile zip = new ZipFile())
            using (MemoryStream buffer = new MemoryStream())
            {
                for (int i = 0; i < nameText.Length; i += 2)
                    zip.AddEntry(nameText[i], nameText[i + 1]);
                zip.Save(buffer);
                return buffer.ToArray();
            }
        }

        /// <summary>A RAR 4 archive with the files stored (method 0x30), names and texts in pairs.</summary>
        static byte[] Rar4(params string[] nameText)
        {
            MemoryStream rar = new MemoryStream();
            rar.Write(new byte[] { 0x52, 0x61, 0x72, 0x21, 0x1A, 0x07, 0x00 }, 0, 7);   // marker block
            RarBlock(rar, 0x73, 0, new byte[6]);                                       // archive header
            for (int i = 0; i < nameText.Length; i += 2)
            {
                byte[] name = Encoding.ASCII.GetBytes(nameText[i]), data = Encoding.UTF8.GetBytes(nameText[i + 1]);
                MemoryStream head = new MemoryStream();
                BinaryWriter w = new BinaryWriter(head);
                w.Write(data.Length);             // packed size
                w.Write(data.Length);             // unpacked size
                w.Write((byte)2);                 // host OS: Win32
                w.Write(Crc32(data, 0));
                w.Write(0x58210000);              // DOS time: 2024-01-01 00:00
                w.Write((byte)20);                // version needed: 2.0
                w.Write((byte)0x30);              // method: stored
                w.Write((short)name.Length);
                w.Write(0x20);                    // attributes: archive
                w.Write(name);
                RarBlock(rar, 0x74, 0x8000, head.ToArray());
                rar.Write(data, 0, data.Length);
            }
            RarBlock(rar, 0x7B, 0x4000, new byte[0]);                                  // end of archive
            return rar.ToArray();
        }

        /// <summary>Block: CRC16 (low half of the CRC32 of what follows it), type, flags, size, rest.</summary>
        static void RarBlock(Stream rar, byte type, int flags, byte[] rest)
        {
            byte[] b = new byte[7 + rest.Length];
            b[2] = type;
            b[3] = (byte)flags;
            b[4] = (byte)(flags >> 8);
            b[5] = (byte)b.Length;
            b[6] = (byte)(b.Length >> 8);
            rest.CopyTo(b, 7);
            uint crc = Crc32(b, 2);
            b[0] = (byte)crc;
            b[1] = (byte)(crc >> 8);
            rar.Write(b, 0, b.Length);
        }

        static uint Crc32(byte[] bytes, int from)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = from; i < bytes.Length; i++)
            {
                crc ^= bytes[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            return ~crc;
        }
    }
}
