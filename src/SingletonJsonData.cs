/*
 * Loads one shared instance per type T through JsonManager.Load on first Entity access and caches
 * it.
 */
using Object = UnityEngine.Object;

/// <summary>
/// Singleton対応したJsonから変換したデータ用
/// </summary>
public class SingletonJsonData<T> where T : new()
{
    private static T _entity;
    public static T Entity
    {
        get
        {
            if (_entity == null) { _entity = JsonManager.Load<T>(); }

            return _entity;
        }
    }
}
