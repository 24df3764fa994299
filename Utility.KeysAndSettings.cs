/*
 * Helpers for device IDs, license key files, package lists, INI settings and removable drives.
 * parseKey turns a server XML reply into a key file of "mapcode+key" lines. checkKeyValid,
 * reduceKeyTo1H and getMapCodesFromPkg then read that key file alongside a package list whose
 * first line is a header and whose later lines start with a map code before a '+'. The settings
 * getters and setUserDrive build a new IniFile under the Config folder beside the executable on
 * every call, so nothing is cached and later edits to those files are seen. isMapOutOfDate
 * compares only the first lines of two package files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
namespace IxlaDex
{
    public partial class Utility
    {
        /// <summary>
        /// The last of the 12 characters is a check letter: the byte sum of the first 11, mod 26,
        /// plus 65, which falls in 'A' to 'Z'. For example, eleven 'A's sum to 715, and 715 % 26 =
        /// 13, so the check byte must be 78 ('N').
        /// </summary>
        public bool checkDeviceIdFormat(string did)
        {
            byte[] didBytes = Encoding.Default.GetBytes(did);

            int total = 0;

            // The length check comes after GetBytes, so a 12-character ID is needed before indexes
            // 0 to 11 are read.
            if (did.Length != 12)
                return false;

            for (int i = 0; i < 11; i++)
            {
                total += didBytes[i];
            }
            total = (total % 26) + 65;
            if (didBytes[11] == total)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the error code from a failed ret_code line, 1 if license lines were read and no
        /// error line came after them, or -9999 if neither line type appears. The key file is
        /// written only for a positive result.
        /// </summary>
        public int parseKey(string xml_file, string key_file)
        {
            int result = -9999;
            StreamReader reader = new StreamReader(xml_file);
            string content = "";
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                char[] delimiterChars = { '<', '>', '=', '"' };
                // With these delimiters, <license_key map_code="ABC">XYZ</license_key> splits into
                // "license_key map_code", "ABC", "XYZ", "/license_key", which adds the line
                // "ABC+XYZ".
                string[] words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 2)
                {
                    if (words[0].Equals("ret_code ret_message"))
                    {
                        if (words[1].Equals("successful"))
                            continue;
                        else
                        {
                            // Convert.ToInt32 throws on a non-numeric code, and the exception
                            // leaves this method.
                            result = Convert.ToInt32(words[2]);
                            // Reading stops at the first error line, and later license lines are
                            // ignored. An error after license lines overwrites the earlier 1.
                            break;
                        }

                    }

                    else if (words[0].Equals("license_key map_code"))
                    {
                        result = 1;
                        content += words[1] + "+" + words[2] + Environment.NewLine;
                    }

                    else if (words[0].Equals("device_id"))
                    { string deviceid = words[1]; }

                }

            }
            if (result > 0)
            {
                StreamWriter fWriter = new StreamWriter(key_file);
                // WriteLine adds one more newline after content, which already ends each entry
                // with a newline.
                fWriter.WriteLine(content);
                fWriter.Close();
            }
            reader.Close();
            return result;
        }

        public string getMasterServer()
        {
            string file = Application.StartupPath + "\\Config\\System.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SERVER", "master_server").Trim();
        }

        public string getSlaveServer()
        {
            string file = Application.StartupPath + "\\Config\\System.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SERVER", "backup_server").Trim();
        }

        public string getToolServer()
        {
            string file = Application.StartupPath + "\\Config\\Auto_Update.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SYSTEM", "tool_server").Trim();
        }

        /// <summary>
        /// Reads the same key as getToolName.
        /// </summary>
        public string getMainApp()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SYSTEM", "app_name").Trim();
        }

        /// <summary>
        /// Resolves to the same tool_server value as getToolServer.
        /// </summary>
        public string getPatchLink()
        {
            return getToolServer();
        }

        public string getPkgRoot()
        {
            string file = Application.StartupPath + "\\Config\\System.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("PACKAGE", "root").Trim();
        }

        public string getUserDrive()
        {
            string file = Application.StartupPath + "\\Config\\User.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("REMOVABLE", "drive").Trim();
        }

        public void setUserDrive(string drive)
        {
            string file = Application.StartupPath + "\\Config\\User.ini";
            IniFile ini = new IniFile(file);
            // Written as given; getUserDrive trims when it reads the value back.
            ini.IniWriteValue("REMOVABLE", "drive", drive);
        }



        public string getToolName()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SYSTEM", "app_name").Trim();
        }

        public string getToolExtName()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SYSTEM", "extra_label").Trim();
        }

        public string getToolVersion()
        {
            string file = Application.StartupPath + "\\Config\\System.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("INFO", "tool_version").Trim();
        }

        public string getToolCheckVersion()
        {
            string file = Application.StartupPath + "\\Config\\System.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("TOOL", "check_version").Trim();
        }

        public string getSysAlwaysRar()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SYSTEM", "always_rar").Trim();
        }

        public string getMapUpdate2Steps()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("SYSTEM", "map_update_2steps").Trim();
        }

        /// <summary>
        /// Split keeps empty entries and does not trim items, so "A, B" gives "A" and " B", and an
        /// empty setting gives one empty string.
        /// </summary>
        public string[] getMapUpdate2StepsModels()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            string stepModels = ini.IniReadValue("TWO_STEP_MODE", "models").Trim();
            char[] delimiterChars = { ',' };

            return stepModels.Split(delimiterChars);
        }

        public string getFullMapCodeModels()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("WARRANTY", "key_full_map_code_models").Trim();
        }

        public string getWholeLifeWarrantyModels()
        {
            string file = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(file);
            return ini.IniReadValue("WARRANTY", "whole_life_models").Trim();
        }

        //check sector is Removable Disk.
        public bool isRemovable(string sector)
        {
            // DriveInfo accepts a drive letter or a root such as "D:\\".
            DriveInfo driveDetails = new DriveInfo(sector);
            if (driveDetails.DriveType == DriveType.Removable)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Write access is probed by creating aa.txt in the given root, closing it, waiting 15 ms
        /// and deleting it. Any exception from creating or deleting the file gives true.
        /// </summary>
        public bool removableIsReadOnly(string sector)
        {
            bool result = false;
            try
            {
                FileStream mTestFileStream = new FileStream(sector + "\\aa.txt", FileMode.Create, FileAccess.Write);
                mTestFileStream.Close();
                Thread.Sleep(15);
                if (File.Exists(sector + "\\aa.txt"))
                    File.Delete(sector + "\\aa.txt");

                result = false;
            }
            catch (IOException)
            {
                int hr = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                if (hr == 0x13)
                {
                    result = true;
                }
                result = true;
            }
            catch (Exception)
            {
                result = true;
            }

            return result;
        }

        //Disk C driver C:\
        public string getSectorName(string dirPath)
        {
            // "D:\\Data\\x" splits into "D" and "\\Data\\x", giving "D:\\". A path with no colon
            // returns the whole path with ":\\" appended.
            string[] sectors = dirPath.Split(':');
            return sectors[0] + ":\\";
        }

        //check is not  string only include 0-9 A-F a-f
        public bool isAlphaNumeric(string str)
        {
            // The + quantifier makes an empty string fail the match.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[A-Fa-f0-9]+$");
            if (!regex.IsMatch(str))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// True only if every map code in the package list after its header line also appears
        /// before a '+' in the key file. An unreadable file leaves its list empty, so the result is
        /// false unless the package list has codes and all of them are found.
        /// </summary>
        public bool checkKeyValid(string keyFile, string packageLst)
        {
            bool result = false;
            List<string> PkgList = new List<string>();
            int index;
            try
            {
                StreamReader fPkgList = new StreamReader(packageLst);
                index = 0;
                while (!fPkgList.EndOfStream)
                {
                    string content = fPkgList.ReadLine();
                    // The header line is stored but skipped when codes are compared. Lines without
                    // '+' are dropped.
                    if (index++ == 0)
                    {
                        PkgList.Add(content);
                        continue;
                    }
                    string[] items = content.Split('+');
                    if (items.Length <= 1)
                        continue;
                    PkgList.Add(items[0]);
                }
                fPkgList.Close();
            }
            catch (Exception)
            { }
            List<string> MapCodeList = new List<string>();
            try
            {
                StreamReader f = new StreamReader(keyFile);
                while (!f.EndOfStream)
                {
                    string content = f.ReadLine();
                    string[] items = content.Split('+');
                    if (items.Length <= 1)
                        continue;
                    MapCodeList.Add(items[0]);
                }
                f.Close();
            }
            catch (Exception)
            { }

            index = 0;
            // If the package list holds no map codes, result stays false.
            foreach (string item in PkgList)
            {
                if (index++ == 0)
                    continue;
                // The flag is reset for each package code, and the loop stops at the first code
                // missing from the key file.
                result = false;
                foreach (string line in MapCodeList)
                {
                    if (item.Equals(line))
                    {
                        result = true;
                        break;
                    }
                }
                if (!result)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns each map code after the header line followed by a comma, for example "hdr",
        /// "M1+x", "M2+y" give "M1,M2,".
        /// </summary>
        public string getMapCodesFromPkg(string packageLst)
        {
            string mapCodes = "";
            StreamReader fPkgList = null;
            try
            {
                fPkgList = new StreamReader(packageLst);
                int index = 1;
                while (!fPkgList.EndOfStream)
                {
                    string content = fPkgList.ReadLine();
                    if (index++ == 1)
                    {
                        continue;
                    }
                    // A line without '+' makes IndexOf return -1, Substring throws, and the codes
                    // gathered so far are returned.
                    int pos_1 = content.IndexOf("+");
                    mapCodes += content.Substring(0, pos_1) + ",";
                }
                fPkgList.Close();
            }
            catch (Exception)
            {
                if (fPkgList != null)
                    fPkgList.Close();
            }
            return mapCodes;
        }

        /// <summary>
        /// Rewrites the key file in ASCII so that a line with '@' after its first character is kept
        /// only when it has exactly one '+' and some package line, header included, starts with the
        /// text before that '+'. Every other line, including one with '@' at position 0, is copied
        /// unchanged.
        /// </summary>
        public bool reduceKeyTo1H(string keyFile, string packageLst)
        {
            bool result = true;
            List<string> PkgList = new List<string>();
            try
            {
                StreamReader fPkgList = new StreamReader(packageLst);
                while (!fPkgList.EndOfStream)
                {
                    string content = fPkgList.ReadLine();                    
                    PkgList.Add(content);                    
                }
                fPkgList.Close();
            }
            catch (Exception)
            {
                // Without the package list no '@' line could be kept: the key file stays as it is.
                return false;
            }

            List<string> srcKeyLines = new List<string>();

            try
            {
                StreamReader f = new StreamReader(keyFile);                
                while (!f.EndOfStream)
                {
                    string content = f.ReadLine();
                    srcKeyLines.Add(content);                    
                }
                f.Close();
            }
            catch (Exception)
            {
                // The key file is left untouched if it cannot be read, because the truncate comes
                // after this point.
                return false;
            }

            try
            {
                // Truncate empties the file before anything is written, so a failure after this
                // point can leave it partly written, and the method returns false.
                FileStream fileStream = new FileStream(keyFile, FileMode.Truncate, FileAccess.Write);
                StreamWriter fw = new StreamWriter(fileStream, Encoding.ASCII);
                string[] maps;
                bool key_exist;
                foreach (string key in srcKeyLines)
                {
                    if (key.IndexOf('@') > 0)
                    {
                        // For example, "M1@a+KEY" splits into "M1@a" and "KEY", and it is kept if
                        // a package line begins with "M1@a".
                        maps = key.Split('+');
                        key_exist = false;
                        if (maps.Length == 2)
                        {
                            foreach (string item in PkgList)
                            {
                                if (item.StartsWith(maps[0]))
                                {
                                    key_exist = true;
                                    break;
                                }
                            }
                        }
                        if(key_exist)
                        fw.WriteLine(key);
                    }
                    else
                        fw.WriteLine(key);
                }
                fw.Close();
                fileStream.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            
            return result;
        }

        /// <summary>
        /// Maps a model to its standard name by listing the standard models from STANDARD_MODEL,
        /// split on commas or spaces, then reading each model's REPLACE_MODEL entry. With models
        /// "A100, B200" and B200 set to "B201,B202", "B202" returns "B200". The match is a
        /// substring test, so "B20" would match as well, and an empty original matches the first
        /// model. Without a match, original is returned.
        /// </summary>
        public string getReplaceModel(string original)
        {
            string result = original;
            string config = Application.StartupPath + "\\Config\\Config.ini";
            IniFile ini = new IniFile(config);
            char[] delimiterChars = { ',', ' ' };
            string models = ini.IniReadValue("STANDARD_MODEL", "models").Trim();
            string[] modelitems = models.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < modelitems.Length; i++)
            {
                string mod_item = ini.IniReadValue("REPLACE_MODEL", modelitems[i]).Trim();
                if (mod_item.IndexOf(original) >= 0)
                {
                    result = modelitems[i];
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when the first lines of the two files are equal. If neither file can be
        /// read, both stay "" and the result is true. An empty file yields null from ReadLine.
        /// </summary>
        public bool isMapOutOfDate(string sdPkg, string webPkg)
        {
            string sdMapCodes = "";
            string webMapCodes = "";
            StreamReader Reader = null;
            try
            {
                Reader = new StreamReader(sdPkg);
                sdMapCodes = Reader.ReadLine();
                Reader.Close();

                Reader = new StreamReader(webPkg);
                webMapCodes = Reader.ReadLine();
                Reader.Close();
            }
            catch (Exception)
            { }
            return string.Equals(sdMapCodes, webMapCodes);
        }
    }
}
