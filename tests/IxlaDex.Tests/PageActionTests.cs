using System;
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
    /// Home on the finish page, the unzip page, the card backup before each copy to a
    /// removable card.
    /// </summary>
    public class PageActionTests
    {
        static readonly Type DeviceInfo = typeof(Form1).Assembly.GetType("IxlaDex.Device_Info");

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

                    SD sd = Env.Get<SD>(form, "m_sd");
                    string backup = sd.getBackupPath().Replace('\\', '/');
                    Assert.StartsWith(backups, backup);
                    Assert.Equal("old key", File.ReadAllText(Path.Combine(backup, "Polnav6", "Map", "DEV1.key")));
                    Assert.Equal("old config", File.ReadAllText(Path.Combine(backup, "Polnav6", "Config", "x.ini")));
                    Assert.Equal("old user", File.ReadAllText(Path.Combine(backup, "Polnav6", "User", "f.txt")));
                    Assert.False(Directory.Exists(Path.Combine(backup, "Polnav6", "Other")));
                    // The package was copied over the card after the backup was taken.
                    Assert.Equal("new config", File.ReadAllText(Path.Combine(card, "Polnav6", "Config", "x.ini")));

                    // A second update of the card (folder names go by the second) has a backup of its own.
                    System.Threading.Thread.Sleep(1000);
                    Env.Call(form, "copyMapKeyToSD");
                    Assert.NotEqual(backup, sd.getBackupPath().Replace('\\', '/'));
                    Assert.Equal(2, Directory.GetDirectories(backups).Length);
                    Assert.Equal("old key", File.ReadAllText(Path.Combine(sd.getBackupPath().Replace('\\', '/'), "Polnav6", "Map", "DEV1.key")));
                    Assert.DoesNotContain(env.Dialogs, d => d.Contains("Error at backup SD"));

                    // A full backup copies the card's whole folder, whatever its header.
                    Env.Ini("Config/Config.ini", "WINCE_SD", "full_sd_backup", "1");
                    Directory.Move(Path.Combine(card, "Polnav6"), Path.Combine(card, "MobileNavigator"));
                    Utility.Instance.JaltevelHeader = "MobileNavigator";
                    System.Threading.Thread.Sleep(1000);
                    Env.Call(form, "copyMapKeyToSD");
                    Assert.Equal("other", File.ReadAllText(Path.Combine(sd.getBackupPath().Replace('\\', '/'), "Other", "o.txt")));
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
    }
}
