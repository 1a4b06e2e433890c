/*
 * The Tour tower sets its base stats, builds its own range prefab, and has a power that freezes
 * every enemy currently in range for 1 to 3 seconds by level, on a 40-second cooldown.
 */
using UnityEngine;

public class Tour : Tower {
    public GameObject rangeTour;
    public GameObject glace;
    public AudioClip sonGlace;

    private Tour() {
        Prix = 1000;
        Atq = 250;
        AS = 0.5f;

    }

    // Use this for initialization
    void Start () {
        base.Start();

        Range = Instantiate(rangeTour, new Vector3(transform.position.x, transform.position.y, -0.05f), Case.rotation);

        TempsDerniereAttaque = Time.time;
        // This is set after base.Start, which already set tempsDebutCdPouvoir to -60 from the
        // default. At time t, t + 60 exceeds 40, so the power starts ready.
        cdPouvoir = 40;
    }

    public override void pouvoir()
    {
        foreach (GameObject enemy in enemiesInRange)
        {

            enemy.GetComponent<Enemy>().TempsDebutFreeze = Time.time;
            enemy.GetComponent<Enemy>().EstFreeze = true;
            enemy.GetComponent<Enemy>().vitesseActuel = 0;
            if (Lvl == 1)
            {
                enemy.GetComponent<Enemy>().TempsFreeze = 1;
            }
            else if (Lvl == 2)
            {
                enemy.GetComponent<Enemy>().TempsFreeze = 2;
            }
            else
            {
                enemy.GetComponent<Enemy>().TempsFreeze = 3;
            }
            
            // Each enemy gets one ice sprite, even when it is frozen again.
            if (enemy.GetComponent<Enemy>().Glace == null)
            {
                GameObject ice = Instantiate(glace, new Vector3(enemy.transform.position.x, enemy.transform.position.y, -0.05f), Quaternion.identity);
                enemy.GetComponent<Enemy>().Glace = ice;
            }
        }
        AudioSource.PlayClipAtPoint(sonGlace, new Vector3(0, 0, -9));
        // Restarts the cooldown, and pouvoirCd then refills the bar over 40 s.
        tempsDebutCdPouvoir = Time.time;
    }

   
}
