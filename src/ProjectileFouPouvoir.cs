using UnityEngine;

/// <summary>
/// Straight-line projectile for the Fou power: each frame it moves toward a point offset by (X, Y)
/// from where it is now, at 6 units per second.
/// </summary>
public class ProjectileFouPouvoir : MonoBehaviour {

    private Fou fouLanceur;
    private int x;
    private int y;
    private AudioClip son;

    public int X{
        get{ return x; }
        set{ x = value; }
    }
    public int Y{
        get{ return y; }
        set{ y = value; }
    }
    public Fou FouLanceur{
        get{ return fouLanceur; }
        set{ fouLanceur = value; }
    }
    // Use this for initialization
	void Start () {
        son = Resources.Load<AudioClip>("sonProjectileFou");
        AudioSource.PlayClipAtPoint(son, new Vector3(transform.position.x, transform.position.y, 0));
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 startPosition = transform.position;
        Vector3 finalPosition = new Vector3(transform.position.x + X, transform.position.y + Y, transform.position.z);
        transform.position = Vector3.MoveTowards(startPosition, finalPosition, Time.deltaTime * 6);
        // The target is recomputed from the current position every frame, so it keeps moving away
        // and this equality is rarely reached.
        if (gameObject.transform.position.Equals(finalPosition))
        { Destroy(gameObject); } 
	}
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("Enemy"))
        {
            // Damage is fifty times the launcher's attack, and each enemy the projectile passes
            // through is hit once on entry.
            other.gameObject.GetComponent<Enemy>().PvActuel -= fouLanceur.Atq*50; 
            
        }
    }
}
