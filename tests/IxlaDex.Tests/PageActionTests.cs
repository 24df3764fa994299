using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using IxlaDex;
using Xunit;

namespace IxlaDex.Tests
{
    /// <summary>
    /// J8 download the map picked on page 6, J15 Home on the finish page, J17 the unzip page,
    /// J11 the card backup before a copy to a removable card.
    /// </summary>
    public class PageActionTests
    {
        static readonly Type DeviceInfo = typeof(Form1).Assembly.GetType("IxlaDex.Device_Info");
        static readonly FieldInfo SeparatedMaps = DeviceInfo.GetField("ModelSeparatedMapList");

        [Fact]
        public void ModelMapNextDownloadsTheSelectedMapOnly()
        {
            string tmp = Env.NewTempDir();
            object savedMaps = SeparatedMaps.GetValue(null);
            try
            {
                using (Env env = new Env())
                {
                    Form1 form = Env.Start();
                    Assert.True(Utility.Instance.SysReady);
                    Env.Ini("Config/System.ini", "PACKAGE", "root", tmp);
                    object second = NewMap("MB", "Map B", "2024Q2", "http://127.0.0.1:1/MB.zip");
                    SeparatedMaps.SetValue(null, new ArrayList { NewMap("MA", "Map A", "2024Q1", "http://127.0.0.1:1/MA.zip"), second });
                    Env.Get<SD>(form, "m_sd").MapState = SD.MAP_STATE.BACKUPED_BEFORE_UPDATE;
                    TabControl pages = Env.Get<TabControl>(form, "tabControl_main");
                    ListView list = Env.Get<ListView>(form, "listView_modelMap");
                    Button next = Env.Get<Button>(form, "button_modelMap_next");
                    pages.SelectedIndex = 6;
                    Assert.Equal(2, list.Items.Count);

                    // No row selected: nothing starts.
                    Env.Set(form, "m_downloadMapUri", "before");
                    next.PerformClick();
                    Assert.Equal(6, pages.SelectedIndex);
                    Assert.Equal("before", Env.Get<string>(form, "m_downloadMapUri"));
                    Assert.False(Directory.Exists(Path.Combine(tmp, "Download")));

                    // Second row: its URL is downloaded for its model; with no server it fails.
                    list.Items[1].Selected = true;
                    next.PerformClick();
                    Assert.Equal("http://127.0.0.1:1/MB.zip", Env.Get<string>(form, "m_downloadMapUri"));
                    Assert.Same(second, Env.Get<object>(form, "m_map"));
                    Assert.Equal("http://127.0.0.1:1/MB.zip", File.ReadAllLines(Path.Combine(tmp, "Download", "MB.txt"))[0]);
                    Assert.False(File.Exists(Path.Combine(tmp, "Download", "MA.txt")));
                    Assert.Contains(env.Dialogs, d => d.Contains("Download failed"));
                    Assert.Equal(8, pages.SelectedIndex);
                }
            }
            finally
            {
                SeparatedMaps.SetValue(null, savedMaps);
                Directory.Delete(tmp, true);
            }
        }

        [Fact]
        public void FinishPageHomeDeletesDownloadsOnlyWhenSetToDoSo()
        {
            string tmp = Env.NewTempDir();
            try
            {
                using (Env env = new Env())
                {
                    Form1 form = Env.Start();
                    Assert.True(Utility.Instance.SysReady);
                    string root = Path.Combine(tmp, "pkg");
                    Env.Write(Path.Combine(root, "M1", "Polnav6", "package.lst"), "M1,Map,2024Q2");
                    Env.Ini("Config/System.ini", "PACKAGE", "root", root);
                    TabControl pages = Env.Get<TabControl>(form, "tabControl_main");

                    pages.SelectedIndex = 4;
                    Env.Call(form, "button_finishPage_home_Click", null, EventArgs.Empty);
                    Assert.Equal(0, pages.SelectedIndex);
                    Assert.True(File.Exists(Path.Combine(root, "M1", "Polnav6", "package.lst")));

                    Env.Set(form, "m_delDownloadWhenComplete", true);
                    pages.SelectedIndex = 4;
                    // DelForm is modal and closes itself once the folder is deleted.
                    Env.Call(form, "button_finishPage_home_Click", null, EventArgs.Empty);
                    Assert.Equal(0, pages.SelectedIndex);
                    Assert.False(Directory.Exists(root));
                }
            }
            finally
            {
                Directory.Delete(tmp, true);
            }
        }

        [Fact]
        public void UnzipPageUnpacksTheArchiveAndTellsTheResult()
        {
            string tmp = Env.NewTempDir();
            try
            {
                using (Env env = new Env())
                {
                    Form1 form = Env.Start();
                    Assert.True(Utility.Instance.SysReady);
                    string zip = Path.Combine(tmp, "map.zip");
                    using (ZipFile archive = new ZipFile())
                    {
                        archive.AddEntry("Polnav6/package.lst", "M1,Map,2024Q2");
                        archive.AddEntry("readme.txt", "hello");
                        archive.Save(zip);
                    }
                    string damaged = Path.Combine(tmp, "damaged.zip");
                    File.WriteAllBytes(damaged, File.ReadAllBytes(zip).Take(40).ToArray());
                    Env.Get<TabControl>(form, "tabControl_main").SelectedIndex = 9;
                    TextBox input = Env.Get<TextBox>(form, "textBox_unzip_inputFile");
                    TextBox output = Env.Get<TextBox>(form, "textBox_unzip_output");
                    Button start = Env.Get<Button>(form, "button_unzip_start");
                    Label result = Env.Get<Label>(form, "label_unzip_Result");

                    input.Text = zip;
                    output.Text = Path.Combine(tmp, "out");
                    start.PerformClick();
                    Assert.Equal("M1,Map,2024Q2", File.ReadAllText(Path.Combine(tmp, "out", "Polnav6", "package.lst")));
                    Assert.Equal("hello", File.ReadAllText(Path.Combine(tmp, "out", "readme.txt")));
                    Assert.Equal(Env.Dict("TR_UnzipOK"), result.Text);

                    input.Text = damaged;
                    output.Text = Path.Combine(tmp, "out2");
                    start.PerformClick();
                    Assert.Equal(Env.Dict("TR_UnzipFail"), result.Text);
                }
            }
            finally
            {
                Directory.Delete(tmp, true);
            }
        }

        [Fact]
        public void CopyToRemovableCardFirstBacksUpKeyConfigAndRestoreFolders()
        {
            string tmp = Env.NewTempDir();
            object modelInfo = DeviceInfo.GetField("Model_Info").GetValue(null);
            FieldInfo separated = modelInfo.GetType().GetField("Separated_Map_Download");
            object savedSeparated = separated.GetValue(modelInfo);
            string savedServerHeader = Utility.Instance.JaltevelHeaderOfServer;
            try
            {
                using (Env env = new Env())
                {
                    Form1 form = Env.Start();
                    Assert.True(Utility.Instance.SysReady);
                    string card = Path.Combine(tmp, "card"), pkg = Path.Combine(tmp, "pkg"), backups = Path.Combine(tmp, "backup");
                    Env.Write(Path.Combine(card, "Polnav6", "Map", "DEV1.key"), "old key");
                    Env.Write(Path.Combine(card, "Polnav6", "Config", "x.ini"), "old config");
                    Env.Write(Path.Combine(card, "Polnav6", "User", "f.txt"), "old user");
                    Env.Write(Path.Combine(card, "Polnav6", "Other", "o.txt"), "other");
                    Env.Write(Path.Combine(pkg, "M1", "Polnav6", "Config", "x.ini"), "new config");
                    Env.Write(Path.Combine(pkg, "M1", "Polnav6", "User", "f.txt"), "new user");
                    Env.Write(Path.Combine(pkg, "M1", "Polnav6", "package.lst"), "M1,Map,2024Q2");
                    Env.Ini("Config/System.ini", "PACKAGE", "root", pkg);
                    Env.Ini("Config/Config.ini", "WINCE_SD", "backup_sd", backups);
                    Env.Ini("Config/Config.ini", "WINCE_SD", "full_sd_backup", "0");
                    Env.Ini("Config/Config.ini", "WINCE_SD", "restore_folders", "User");
                    Utility.Instance.ExtDrive = card;
                    Utility.Instance.Removable = true;
                    Utility.Instance.CarInfoPath = "";
                    Utility.Instance.JaltevelHeader = "Polnav6";
                    Utility.Instance.JaltevelHeaderOfServer = "\\Polnav6";
                    Utility.Instance.Model = "M1";
                    Utility.Instance.DeviceId = "DEV1";
                    separated.SetValue(modelInfo, false);

                    // The copy and the keys (no licence server here) may fail; only the backup counts.
                    Env.Call(form, "copyMapKeyToSD");

                    string backup = Env.Get<SD>(form, "m_sd").getBackupPath().Replace('\\', '/');
                    Assert.StartsWith(backups, backup);
                    Assert.Equal("old key", File.ReadAllText(Path.Combine(backup, "Polnav6", "Map", "DEV1.key")));
                    Assert.Equal("old config", File.ReadAllText(Path.Combine(backup, "Polnav6", "Config", "x.ini")));
                    Assert.Equal("old user", File.ReadAllText(Path.Combine(backup, "Polnav6", "User", "f.txt")));
                    Assert.False(Directory.Exists(Path.Combine(backup, "Polnav6", "Other")));
                    // The package was copied over the card after the backup was taken.
                    Assert.Equal("new config", File.ReadAllText(Path.Combine(card, "Polnav6", "Config", "x.ini")));
                }
            }
            finally
            {
                separated.SetValue(modelInfo, savedSeparated);
                Utility.Instance.JaltevelHeaderOfServer = savedServerHeader;
                Utility.Instance.Model = "";
                Utility.Instance.DeviceId = "";
                Directory.Delete(tmp, true);
            }
        }

        static object NewMap(string model, string name, string version, string url)
        {
            object map = Activator.CreateInstance(typeof(Form1).Assembly.GetType("IxlaDex.Map"), true);
            map.GetType().GetField("model").SetValue(map, model);
            map.GetType().GetField("map_name").SetValue(map, name);
            map.GetType().GetField("map_version").SetValue(map, version);
            map.GetType().GetField("map_file").SetValue(map, url);
            return map;
        }
    }
}
