// Stand-in for PixelsoftGames' Singleton<T>, a third-party Unity script that no registry serves:
// Instance gives the T in the scene, or else a new object carrying a new T, kept across scene loads.
using UnityEngine;

namespace PixelsoftGames
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(instance);
                }
                return instance;
            }
        }
    }
}
