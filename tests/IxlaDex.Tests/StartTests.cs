using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxlaDex;
using Xunit;

namespace IxlaDex.Tests
{
    /// <summary>Starting the program and choosing the language.</summary>
    public class StartTests
    {
        [Fact]
        public void TitleComesFromSettingsAndStartFolderIsPrepared()
        {
            using (Env env = new Env())
            {
                Env.Ini("Config/Config.ini", "SYSTEM", "extra_label", "Demo");
                Env.Ini("Config/System.ini", "INFO", "tool_version", "123");
                Directory.CreateDirectory(Path.Combine(Env.Dir, "key", "old"));
                Form1 form = Env.Start();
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
                Form1 form = Env.Start();
                Assert.True(Env.Pump(() => form.IsDisposed || !form.Visible));
                Assert.Contains(env.Dialogs, d => d.Contains("Lack of SYSTEM:tool_location in Config.ini"));
            }
        }

        [Fact]
        public void LanguageChoiceTranslatesWelcomePageAndIsKept()
        {
            using (Env env = new Env())
            {
                Form1 form = Env.Start();
                ComboBox lang = Env.Get<ComboBox>(form, "comboBox_lang");
                Label welcome = Env.Get<Label>(form, "welcome_label");

                lang.SelectedIndex = 1;
                Assert.Equal(Env.Dict("TR_Welcome", "persian.dict"), welcome.Text);
                Assert.Equal(Env.Dict("TR_Start", "persian.dict"), Env.Get<Button>(form, "welcomePage_startBtn").Text);
                Assert.Equal(RightToLeft.Yes, welcome.RightToLeft);
                Assert.Equal("1", Utility.Instance.GetCookie("LANG"));

                lang.SelectedIndex = 0;
                Assert.Equal(Env.Dict("TR_Welcome", "english.dict"), welcome.Text);
                Assert.Equal(RightToLeft.No, welcome.RightToLeft);
                Assert.Equal("0", Utility.Instance.GetCookie("LANG"));
            }
        }
    }
}
