/*
 * Caches one panel per component type. The first OpenPanel<T> instantiates the prefab
 * Resources/UI/<type name> and keeps its T component. Later calls only reactivate that same
 * object, so its state carries over between openings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZXFramework
{
    /// <summary>
    /// 界面管理：面板按类型打开、关闭
    /// </summary>
    public class ZXUIManager : Singleton<ZXUIManager>
    {
        Dictionary<Type, Component> panels = new Dictionary<Type, Component>();

        /// <summary>
        /// 打开面板：第一次用同名预制体创建，之后再次显示
        /// </summary>
        public void OpenPanel<T>(UIType type) where T : Component
        {
            if (!panels.TryGetValue(typeof(T), out Component panel))
            {
                GameObject prefab = ZXResourceManager.Instance.LoadAsset<GameObject>("UI", typeof(T).Name);
                panel = GameObject.Instantiate(prefab).GetComponent<T>();
                panels.Add(typeof(T), panel);
            }
            panel.gameObject.SetActive(true);
        }

        /// <summary>
        /// 关闭面板（隐藏）
        /// </summary>
        public void ClosePanel<T>() where T : Component
        {
            // Valid only after OpenPanel<T>; for a type never opened, the dictionary indexer
            // throws KeyNotFoundException.
            panels[typeof(T)].gameObject.SetActive(false);
        }
    }
}
