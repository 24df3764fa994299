using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxlaDex;
using Xunit;

namespace IxlaDex.Tests
{
    /// <summary>J1 start the program, J3 choose the language.</summary>
    public class StartTests
    {
        static Form1 Start(Env env)
        {
            Form1 form = new Form1();
            form.Show();
            Env.Pump(() => Utility.Instance.SysReady || form.IsDisposed || !form.Visible, 8000);
            return form;
        }

        [Fact]
        public void TitleComesFromSettingsAndStartFolderIsPrepared()
        {
            using (Env env = new Env())
            {
                Env.Ini("Config/Config.ini", "SYSTEM", "extra_label", "Demo");
                Env.Ini("Config/System.ini", "INFO", "tool_version", "123");
                Directory.CreateDirectory(Path.Combine(Env.Dir, "key", "old"));
                Form1 form = Start(env);
                Assert.Equal("IxlaDex-Demo (0.123)", form.Text);
                Assert.Equal(0, Env.Get<TabControl>(form, "tabControl_main").SelectedIndex);
                Assert.False(Directory.Exists(Path.Combine(Env.Dir, "key", "old")));
                Assert.True(Directory.Exists(Path.Combine(Env.Dir, "Log")));
            }
        }

        [Fact]
        public void MissingToolLocationShowsErrorAndCloses()
        {
            using (Env env = new Env())
            {
                Env.Ini("Config/Config.ini", "SYSTEM", "tool_location", "");
                Form1 form = Start(env);
                Assert.True(Env.Pump(() => form.IsDisposed || !form.Visible));
                Assert.Contains(env.Dialogs, d => d.Contains("Lack of SYSTEM:tool_location in Config.ini"));
            }
        }

        static string Dict(string file, string key)
        {
            return File.ReadAllLines(Path.Combine(Env.Dir, "Lang", file))
                .First(l => l.StartsWith(key + "=")).Substring(key.Length + 1).Replace("\\n", "\n");
        }

        [Fact]
        public void LanguageChoiceTranslatesWelcomePageAndIsKept()
        {
            using (Env env = new Env())
            {
                Form1 form = Start(env);
                ComboBox lang = Env.Get<ComboBox>(form, "comboBox_lang");
                Label welcome = Env.Get<Label>(form, "welcome_label");

                lang.SelectedIndex = 1;
                Assert.Equal(Dict("persian.dict", "TR_Welcome"), welcome.Text);
                Assert.Equal(Dict("persian.dict", "TR_Start"), Env.Get<Button>(form, "welcomePage_startBtn").Text);
                Assert.Equal(RightToLeft.Yes, welcome.RightToLeft);
                Assert.Equal("1", Utility.Instance.GetCookie("LANG"));

                lang.SelectedIndex = 0;
                Assert.Equal(Dict("english.dict", "TR_Welcome"), welcome.Text);
                Assert.Equal(RightToLeft.No, welcome.RightToLeft);
                Assert.Equal("0", Utility.Instance.GetCookie("LANG"));
            }
        }
    }
}
