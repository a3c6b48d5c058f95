/*
 * Saves and restores every public static field of Data as one JSON object in save.json under
 * persistentDataPath, keyed by field name.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace ZXFramework
{
    /// <summary>
    /// 存档管理：Data 的公共静态字段存入 persistentDataPath 下的存档
    /// </summary>
    public class ZXSaveManager : Singleton<ZXSaveManager>
    {
        static string SavePath => Path.Combine(Application.persistentDataPath, "save.json");
        static FieldInfo[] Fields => typeof(Data).GetFields(BindingFlags.Public | BindingFlags.Static);

        /// <summary>
        /// 保存全部
        /// </summary>
        public void SaveAll()
        {
            Dictionary<string, object> save = new Dictionary<string, object>();
            foreach (FieldInfo f in Fields)
            {
                // Fields are found by reflection on every call, so a new public static field in
                // Data is saved with no change here.
                save.Add(f.Name, f.GetValue(null));
            }
            File.WriteAllText(SavePath, JsonSerializer.Serialize(save, ZXDataManager.Json));
        }

        /// <summary>
        /// 读档：存档存在时读回 Data
        /// </summary>
        public void LoadAll()
        {
            if (!File.Exists(SavePath)) return;
            // Only fields whose names appear in the save are set. Fields missing from the file
            // keep their current values, and saved keys with no matching field are ignored.
            var save = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(SavePath));
            foreach (FieldInfo f in Fields)
            {
                if (save.TryGetValue(f.Name, out JsonElement value))
                    f.SetValue(null, value.Deserialize(f.FieldType, ZXDataManager.Json));
            }
        }
    }
}
