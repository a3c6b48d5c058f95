/*
 * Loads a table by deserializing Excel/<row type name>.json, next to the application, into a list
 * of that row type. The shared options include public fields, which both the row classes and Data
 * rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace ZXFramework
{
    /// <summary>
    /// 表格数据：程序旁 Excel 文件夹里每个表一个 JSON 文件，以行类命名
    /// </summary>
    public class ZXDataManager : Singleton<ZXDataManager>
    {
        /// <summary>表格与存档共用：按公共字段读写</summary>
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        public List<T> GetExcelDataList<T>()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Excel", typeof(T).Name + ".json");
            return JsonSerializer.Deserialize<List<T>>(File.ReadAllText(path), Json);
        }
    }
}
