using UnityEngine;

/// <summary>
/// Base of the scene's single behaviours: Instance is the component of type T, set when it wakes.
/// </summary>
public class MonoSingleMode<T> : MonoBehaviour where T : MonoSingleMode<T>
{
    public static T Instance;

    void Awake()
    {
        Instance = (T)this;
    }
}
