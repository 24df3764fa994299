using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IxlaDex
{
    /// <summary>
    /// The texts of the chosen language, read from Lang\&lt;file&gt; next to the program: UTF-8
    /// lines KEY=VALUE, where \n in a value is a line break.
    /// </summary>
    public class Tr
    {
        private static volatile Tr m_singletonTr = null;
        private static object m_threadLock = new object();

        public static Tr Instance
        {
            get
            {
                lock (m_threadLock)
                {
                    if (m_singletonTr == null)
                    {
                        m_singletonTr = new Tr();
                    }
                }
                return m_singletonTr;
            }
        }

        string m_langFile = "english.dict";
        Dictionary<string, string> m_texts = new Dictionary<string, string>();

        private Tr()
        {
        }

        public void setLang(string file)
        {
            m_langFile = file;
            initLangFile();
        }

        public string getLang()
        {
            return m_langFile;
        }

        public void initLangFile()
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            string path = Application.StartupPath + "\\Lang\\" + m_langFile;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int index = line.IndexOf('=');
                    if (index > 0)
                    {
                        texts[line.Substring(0, index).Trim()] = line.Substring(index + 1).Replace("\\n", "\n");
                    }
                }
            }
            m_texts = texts;
        }

        public string text(string key)
        {
            if (key.Length == 0)
            {
                return "";
            }
            string value;
            if (m_texts.TryGetValue(key, out value))
            {
                return value;
            }
            return key;
        }
    }
}
