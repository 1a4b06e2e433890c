using UnityEngine;

public class RangePion : MonoBehaviour {

    /// <summary>
    /// Translucent light blue, with alpha 0.3.
    /// </summary>
    private Color c = new Color(120f/255f, 195f/255, 1f,0.3f);

	// Use this for initialization
	void Start () {
        GetComponent<SpriteRenderer>().color = c;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
