using System;

namespace IxlaDex
{
    /// <summary>
    /// The detected card, read through Utility.Instance, which the detection fills.
    /// </summary>
    public class SD
    {
        /// <summary>
        /// Values of MapState; they are the MAP_STATUS values that MapState is set from.
        /// </summary>
        public class MAP_STATE
        {
            public const int NOT_BACKUP_BEFORE_UPDATE = 0;
            public const int BACKUPED_BEFORE_UPDATE = 1;
            public const int UPDATED_MODEL_NOT_CARINFO = 2;
            public const int NEED_ACTIVATE = 3;
        }

        string m_backupCard = null;
        string m_backupPath = "";

        public int MapState { get; set; }

        public string getModel()
        {
            return Utility.Instance.Model;
        }

        public string getDeviceId()
        {
            return Utility.Instance.DeviceId;
        }

        public string getDrive()
        {
            return Utility.Instance.ExtDrive;
        }

        public string getPolnavHeader()
        {
            return Utility.Instance.JaltevelHeader;
        }

        public string getPolnavRoot()
        {
            return Utility.Instance.ExtDrive + "\\" + Utility.Instance.JaltevelHeader;
        }

        /// <summary>
        /// The card's package.lst, the file that Utility.GetUsbMapVersion reads.
        /// </summary>
        public string GetPkgFileName()
        {
            if (Utility.Instance.Removable)
            {
                return Utility.Instance.ExtDrive + "\\" + Utility.Instance.JaltevelHeader + "\\package.lst";
            }
            return Utility.Instance.ExtDrive + Utility.Instance.CarInfoPath + "\\package.lst";
        }

        public string getKeyFile()
        {
            return Utility.Instance.GetUsbKeyFile();
        }

        /// <summary>
        /// The backup folder of this update: named from the device id and the time it is first
        /// asked for, the same until newBackup is called or another card is found.
        /// </summary>
        public string getBackupPath()
        {
            string card = getDrive() + "|" + getDeviceId();
            if (card != m_backupCard)
            {
                m_backupCard = card;
                m_backupPath = Utility.Instance.GetConfigSdBackupPath() + getDeviceId() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            return m_backupPath;
        }

        /// <summary>
        /// Begins the backup of another update: the next getBackupPath names a new folder.
        /// </summary>
        public void newBackup()
        {
            m_backupCard = null;
        }
    }

    public class MyLang
    {
        public string name;
        public string file;
        public bool textRightToLeft;

        public MyLang(string name, string file, bool textRightToLeft)
        {
            this.name = name;
            this.file = file;
            this.textRightToLeft = textRightToLeft;
        }
    }
}
