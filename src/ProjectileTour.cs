/*
 * Homes a tower projectile onto its Cible, then deals Atq damage and applies a slow that halves
 * the enemy's current speed once and refreshes the slow's duration on later hits.
 */
using UnityEngine;

public class ProjectileTour : Projectile
{
    public float tempsSlow;

    // Use this for initialization
	void Start () {
        son = Resources.Load<AudioClip>("sonProjectile");
        AudioSource.PlayClipAtPoint(son, new Vector3(transform.position.x, transform.position.y,-4));
        TempsCreation = Time.time;
        Vitesse = 0.1f;
	}

    // Update is called once per frame
    void Update()
    {
        // When the target is destroyed mid-flight, the projectile is removed with no effect.
        if (Cible == null)
        {
            Destroy(gameObject);
        }
        else
        {
            Vector3 startPosition = transform.position;
            Vector3 finalPosition = Cible.transform.position;
            float distance = Vector3.Distance(startPosition, finalPosition);
            // Travel time: distance divided by speed 0.1, for example 2 units gives 20 s.
            float dureeTrajet = distance / Vitesse;
            float tempsEcoule = Time.time - TempsCreation;
            // startPosition is the current position each frame, and the fraction is total elapsed
            // time over the remaining trip, so each step covers more of what is left. Lerp clamps
            // the fraction at 1, which makes the exact Equals check below reachable.
            gameObject.transform.position = Vector3.Lerp(startPosition, finalPosition, tempsEcoule / dureeTrajet);
            if (gameObject.transform.position.Equals(finalPosition))
            {
                // Unity destroys the object at the end of the frame, so the damage and slow lines
                // below still run this frame.
                Destroy(gameObject);
                Cible.GetComponent<Enemy>().PvActuel = Cible.GetComponent<Enemy>().PvActuel - Atq;
                Cible.GetComponent<Enemy>().TempsDebutSlow = Time.time;
                Cible.GetComponent<Enemy>().TempsSlow = tempsSlow;
                // An enemy that is already slowed only gets its timer reset, so the halving never
                // stacks.
                if (!Cible.GetComponent<Enemy>().EstSlow)
                {
                    Cible.GetComponent<Enemy>().EstSlow = true;
                    Cible.GetComponent<Enemy>().vitesseActuel = Cible.GetComponent<Enemy>().vitesseActuel / 2;
                }
            }
        }
    }
}
