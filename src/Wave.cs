using UnityEngine;

public class Wave : MonoBehaviour {
    /// <summary>
    /// Enemies are spawned in this order, one per interval.
    /// </summary>
    public GameObject[] enemyDeLaWave;
    public float spawnInterval=2;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
