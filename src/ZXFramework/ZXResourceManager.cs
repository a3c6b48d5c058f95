/*
 * LoadAsset reads path/name from Unity Resources. DespawnObj hides an object and appends it to the
 * pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZXFramework
{
    /// <summary>
    /// 资源管理：加载资源，回收对象
    /// </summary>
    public class ZXResourceManager : Singleton<ZXResourceManager>
    {
        /// <summary>对象池</summary>
        public List<GameObject> pool = new List<GameObject>();

        public T LoadAsset<T>(string path, string name) where T : Object
        {
            return Resources.Load<T>(path + "/" + name);
        }

        /// <summary>
        /// 回收到对象池（隐藏，保留）
        /// </summary>
        public void DespawnObj(GameObject obj)
        {
            obj.SetActive(false);
            // The pool only grows here, and despawning the same object twice lists it twice.
            pool.Add(obj);
        }
    }
}
