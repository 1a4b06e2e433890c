/*
 * Grows a Roi projectile in place and damages each enemy its trigger touches. A SuperAttaque flag
 * set before the first Update turns it into the larger, longer-lived power shot.
 */
using UnityEngine;

public class ProjectileRoi : Projectile {

    private bool superAttaque;
    private bool totalDgtAttaque=true;
    private float LenteurProjectile=0.75f;
    private int tailleMaxProjectile=6;

    public bool SuperAttaque {
        get { return superAttaque; }
        set { superAttaque = value; }
    }
    // Update is called once per frame
    void Update()
    {

        
        if (superAttaque)
        {
            LenteurProjectile = 1.5f;
            tailleMaxProjectile = 60;
            // This runs only once because the flag is cleared below, and by then Roi.pouvoir has
            // already copied in Atq: 250 at level 1 becomes 5000. Clearing totalDgtAttaque keeps
            // this damage out of the Roi's TotalDgt.
            Atq *= 20;
            totalDgtAttaque = false;
            superAttaque = false;
        }
        if ((Time.time - TempsCreation) <=LenteurProjectile)
        {
            // The scale's magnitude grows linearly up to tailleMaxProjectile: a normal shot 0.375
            // s into its 0.75 s life has magnitude 3. TempsCreation - Time.time is zero or
            // negative.
            gameObject.transform.localScale = new Vector2((TempsCreation - Time.time)/ LenteurProjectile* tailleMaxProjectile, (TempsCreation - Time.time) / LenteurProjectile * tailleMaxProjectile);
            
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Enemy"))
        {
            other.gameObject.GetComponent<Enemy>().PvActuel -= Atq;
            if (totalDgtAttaque)
            { Lanceur.TotalDgt += Atq; }
        }
    }
}
