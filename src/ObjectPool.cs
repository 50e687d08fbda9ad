using UnityEngine;

/// <summary>
/// Hands out live copies of its prefabs by name. Nothing returns objects to the pool (a falling
/// piece destroys itself), so none is ever pooled.
/// </summary>
public class ObjectPool : MonoBehaviour {
    public static ObjectPool instance;

    public GameObject[] objectPrefabs;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A copy of the prefab named objectType, or null for an unknown name, and when onlyPooled and
    /// none is pooled.
    /// </summary>
    public GameObject GetObjectForType(string objectType, bool onlyPooled)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            if (objectPrefabs[i].name == objectType)
            {
                return onlyPooled ? null : Instantiate(objectPrefabs[i]) as GameObject;
            }
        }
        return null;
    }
}
