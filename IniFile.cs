/*
 * Reads and writes key values in an INI file through the Windows kernel32 profile-string
 * functions, with the path fixed at construction and passed to every call.
 */
using System.Text;
using System.Runtime.InteropServices;


namespace IxlaDex
{
    public class IniFile
    {
        string m_file;
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filepath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filepath);

        public IniFile(string file)
        {   
            m_file = file;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.m_file);
        }

        public string IniReadValue(string Section, string Key)
        {
            int MAX_PROFILE_BUF_BYTES = 10240;
            System.Text.StringBuilder temp = new System.Text.StringBuilder(MAX_PROFILE_BUF_BYTES);
            // An empty default means a missing section or key comes back as an empty string, and
            // values longer than 10240 characters come back cut short.
            GetPrivateProfileString(Section, Key, "", temp, MAX_PROFILE_BUF_BYTES, this.m_file);
            return temp.ToString();
        }
    

    }
}
