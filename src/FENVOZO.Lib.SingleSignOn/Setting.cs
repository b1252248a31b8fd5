using System.Collections.Generic;
using System.Data.SqlClient;

namespace FENVOZO.Lib.SingleSignOn {
    /// <summary>
    /// A single key/value configuration entry stored through the data provider. The same values are
    /// cached in bulk by SettingCache.
    /// </summary>
    public class Setting {
        ///<summary>
        ///ID of this setting
        ///</summary>
        private string m_Key;

        ///<summary>
        ///Value of this Setting
        ///</summary>
        private string m_Value;

        ///<summary>
        ///New Setting instance
        ///</summary>
        public Setting() {
            init();
        }

        ///<summary>
        ///New Setting instance
        ///</summary>
        public Setting(string id) {
            init();
            // The defaults are set first, but Load then overwrites Key and Value from the
            // provider's result.
            Load(id);
        }

        ///<summary>
        ///Init instance with default value
        ///</summary>
        private void init() {
            m_Key = "";
            m_Value = "";
        }

        ///<summary>
        ///ID of this setting
        ///</summary>
        public string Key {
            get { return m_Key; }
            set { m_Key = value; }
        }

        ///<summary>
        ///Value of this Setting
        ///</summary>
        public string Value {
            get { return m_Value; }
            set { m_Value = value; }
        }

        ///<summary>
        ///Load Setting information from database to this instance
        ///</summary>
        public void Load(string id) {
            // Key and Value are copied from the provider's object into this instance instead of
            // replacing it.
            Setting theSetting = Instance.getDataProvider().LoadSetting(id);
            this.Key = theSetting.Key;
            this.Value = theSetting.Value;
        }

        ///<summary>
        ///Save Setting information in database
        ///</summary>
        public void Save() {
            Instance.getDataProvider().SaveSetting(this);
        }

        ///<summary>
        ///Remove Setting information from database
        ///</summary>
        public void Remove() {
            Instance.getDataProvider().RemoveSetting(this.Key);
        }

        ///<summary>
        ///Check whether this Setting exists
        ///</summary>
        public bool Exists() {
            // This uses the current Key, so a Setting built with the parameterless constructor
            // checks for the key "".
            return Exists(this.Key);
        }

        ///<summary>
        ///Remove Setting information from database
        ///</summary>
        public static void Remove(string ID) {
            Instance.getDataProvider().RemoveSetting(ID);
        }

        ///<summary>
        ///Check whether a Setting exists
        ///</summary>
        public static bool Exists(string ID) {
            return Instance.getDataProvider().CountSetting(ID) > 0;
        }

        ///<summary>
        ///List all Settings
        ///</summary>
        public static List<Setting> ListAll() {
            return Instance.getDataProvider().ListAllSetting();
        }

        ///<summary>
        ///List all Settings
        ///</summary>
        public static Dictionary<string, string> ListAllByDictionary() {
            List<Setting> theSettingList = ListAll();
            Dictionary<string, string> theSettingMap = new Dictionary<string, string>();

            foreach (Setting theSetting in theSettingList) {
                // Dictionary.Add throws ArgumentException on a duplicate key and
                // ArgumentNullException on a null key. Either one makes the whole list fail, and
                // with it the cache initialisation.
                theSettingMap.Add(theSetting.Key, theSetting.Value);
            }

            return theSettingMap;
        }
    }
}
