/*
 * Lazy per-type singleton. Each closed Singleton<T> has its own static field, created with new T()
 * the first time Instance is read.
 */
namespace ZXFramework
{
    /// <summary>
    /// 单例基类：第一次使用时创建
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
