using UnityEngine;

/// <summary>
/// Creates a new copy of the assigned rank prefab each time _Instantiate is called.
/// </summary>
public class RankPrefab : MonoBehaviour {
    public GameObject rank;
    public void _Instantiate()
    {
        Instantiate(rank);
    }
}
