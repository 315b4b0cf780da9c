namespace DigestCalc.Properties
{
    /// <summary>
    /// User-scoped settings: the ticked algorithms and the window placement, read by
    /// formMain.LoadConfig and written by formMain.SaveConfig.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CalcMD5
        {
            get { return ((bool)(this["CalcMD5"])); }
            set { this["CalcMD5"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CalcSHA1
        {
            get { return ((bool)(this["CalcSHA1"])); }
            set { this["CalcSHA1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcRIPEMD160
        {
            get { return ((bool)(this["CalcRIPEMD160"])); }
            set { this["CalcRIPEMD160"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcSHA256
        {
            get { return ((bool)(this["CalcSHA256"])); }
            set { this["CalcSHA256"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcSHA384
        {
            get { return ((bool)(this["CalcSHA384"])); }
            set { this["CalcSHA384"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcSHA512
        {
            get { return ((bool)(this["CalcSHA512"])); }
            set { this["CalcSHA512"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcCRC32
        {
            get { return ((bool)(this["CalcCRC32"])); }
            set { this["CalcCRC32"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcMD4
        {
            get { return ((bool)(this["CalcMD4"])); }
            set { this["CalcMD4"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcED2K
        {
            get { return ((bool)(this["CalcED2K"])); }
            set { this["CalcED2K"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcBTIH
        {
            get { return ((bool)(this["CalcBTIH"])); }
            set { this["CalcBTIH"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcSHA3256
        {
            get { return ((bool)(this["CalcSHA3256"])); }
            set { this["CalcSHA3256"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcSHA3384
        {
            get { return ((bool)(this["CalcSHA3384"])); }
            set { this["CalcSHA3384"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcSHA3512
        {
            get { return ((bool)(this["CalcSHA3512"])); }
            set { this["CalcSHA3512"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalcALL
        {
            get { return ((bool)(this["CalcALL"])); }
            set { this["CalcALL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindowLocationX
        {
            get { return ((int)(this["WindowLocationX"])); }
            set { this["WindowLocationX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindowLocationY
        {
            get { return ((int)(this["WindowLocationY"])); }
            set { this["WindowLocationY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindowWidth
        {
            get { return ((int)(this["WindowWidth"])); }
            set { this["WindowWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindowHeight
        {
            get { return ((int)(this["WindowHeight"])); }
            set { this["WindowHeight"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindowState
        {
            get { return ((int)(this["WindowState"])); }
            set { this["WindowState"] = value; }
        }
    }
}
