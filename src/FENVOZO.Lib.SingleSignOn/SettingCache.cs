/*
 * Holds every setting as one key-to-value dictionary in the ASP.NET cache under "Settings", loaded
 * from the database by InitializeCache. GetSetting and SaveSetting rebuild it if the entry has
 * gone, then lock that shared dictionary while they read or write it. SaveSetting changes only the
 * cached copy and never writes to the database. Each method reaches the cache through
 * HttpContext.Current, so it needs a current HTTP request.
 */
using System;
using System.Collections.Generic;

namespace FENVOZO.Lib.SingleSignOn
{
    public class SettingCache
    {
        public static void InitializeCache()
        {
            if (System.Web.HttpContext.Current.Cache["Settings"] != null)
            {
                System.Web.HttpContext.Current.Cache.Remove("Settings");
            }
            // A duplicate key in the listed settings makes Dictionary.Add throw here, and then no
            // entry is cached.
            Dictionary<string, string> settingMap = FENVOZO.Lib.SingleSignOn.Setting.ListAllByDictionary();
            // Sliding expiration: the entry is dropped after ten minutes without access, and the
            // next read reloads it.
            System.Web.HttpContext.Current.Cache.Insert("Settings", settingMap, null, System.Web.Caching.Cache.NoAbsoluteExpiration, new TimeSpan(0, 10, 0));
        }

        public static string GetSetting(string key)
        {
            Object obj = System.Web.HttpContext.Current.Cache.Get("Settings");
            if (obj == null)
            {
                InitializeCache();
                obj = System.Web.HttpContext.Current.Cache.Get("Settings");
            }
            Dictionary<string, string> settingMap = obj as Dictionary<string, string>;
            if (settingMap != null)
            {
                // The cached dictionary is shared by every request, so each reader and writer
                // holds its lock.
                lock (settingMap)
                {
                    if (settingMap.ContainsKey(key))
                    {
                        return settingMap[key];
                    }
                    else
                    {
                        // A missing key throws, while null is returned only when the cached object
                        // is not a string dictionary.
                        throw new Exception("Setting not found [" + key + "].");
                    }
                }
            }
            return null;
        }

        public static void SaveSetting(string key, string value)
        {
            Object obj = System.Web.HttpContext.Current.Cache.Get("Settings");
            if (obj == null)
            {
                InitializeCache();
                obj = System.Web.HttpContext.Current.Cache.Get("Settings");
            }
            Dictionary<string, string> settingMap = obj as Dictionary<string, string>;
            if (settingMap != null)
            {
                lock (settingMap)
                {
                    if (settingMap.ContainsKey(key))
                    {
                        // A cached value edited here is lost when the entry expires and is
                        // reloaded from the database.
                        settingMap[key] = value;
                    }
                    else
                    {
                        settingMap.Add(key, value);
                    }
                }
            }
        }
    }
}
