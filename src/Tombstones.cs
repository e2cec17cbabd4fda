/*
 * Keeps a static list of positions, which outlives scene loads. On Start it creates one copy of
 * the assigned prefab at each stored position. AddTombstone and ClearTombstones change the list
 * under a lock on the list itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tombstones : MonoBehaviour
{
    private static List<Vector2> gLocations = new List<Vector2>();

    public GameObject tombstoneObject;

    public static void AddTombstone(Vector2 position)
    {
        lock (gLocations)
        {
            gLocations.Add(position);
        }
    }

    public static void ClearTombstones()
    {
        lock (gLocations)
        {
            gLocations.Clear();
        }
    }

    private int _created;

    void Start()
    {
        CreateTombstones();
    }

    void CreateTombstones()
    {
        lock (gLocations)
        {
            // _created is 0 on a new component, so each Start places every stored position.
            // _created then records how many were placed.
            for (int i = _created; i < gLocations.Count; i++)
            {
                var obj = Instantiate(tombstoneObject);
                Vector2 vec = gLocations[i];
                obj.transform.position = new Vector3(vec.x, vec.y, 0f);
            }
        }

        _created = gLocations.Count;
    }
}
