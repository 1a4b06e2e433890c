using UnityEngine;

/// <summary>
/// Straight-line projectile for the Fou power: it moves toward the point offset by (X, Y) from
/// where it started, at 6 units per second, and is destroyed there.
/// </summary>
public class ProjectileFouPouvoir : MonoBehaviour {

    private Fou fouLanceur;
    private int x;
    private int y;
    private AudioClip son;
    private Vector3 finalPosition;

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
        finalPosition = new Vector3(transform.position.x + X, transform.position.y + Y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 startPosition = transform.position;
        transform.position = Vector3.MoveTowards(startPosition, finalPosition, Time.deltaTime * 6);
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
