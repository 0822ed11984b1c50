using UnityEngine;


/// <summary>
/// Defines a minimal interface for PUN's custom prefab pooling.
/// </summary>
public interface IPunPrefabPool
{
    /// <summary>
    /// Position and rotation apply to the object returned for prefabId.
    /// </summary>
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);
    void Destroy(GameObject gameObject);
}
