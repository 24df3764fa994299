using System.Runtime.InteropServices;
using System.Text;

namespace IxlaDex
{
    public class IniFile   //INI 文件类
    {
        private string m_file;  //INI文件名
        //写Ini文件
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filepath);
        //读Ini文件
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filepath);

        //带参数构造函数
        public IniFile(string file)
        {
            this.m_file = file;
        }

        //写INI文件
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.m_file);
        }
        //读取INI文件指定
        public string IniReadValue(string Section, string Key)
        {
            int MAX_CHAR = 1024;
            StringBuilder temp = new StringBuilder(MAX_CHAR);
            GetPrivateProfileString(Section, Key, "", temp, MAX_CHAR, this.m_file);
            return temp.ToString();
        }
    }
}
