using UnityEngine;

namespace Evmera.Utility.Misc
{
    /// <summary>
    /// Keeps the single instance of a settings asset. The factory makes it on first use, and
    /// Initialize runs once, right after.
    /// </summary>
    public class SOSingleton<T, TFactory> : ScriptableObject
        where T : SOSingleton<T, TFactory>, IEvmeraScriptableObject
        where TFactory : SOFactory<T>, new()
    {
        private static T instance;

        public static T SingletonInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TFactory().Create();
                    instance.Initialize();
                }
                return instance;
            }
        }
    }
}
