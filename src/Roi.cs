/*
 * The Roi tower sets its base stats, builds its own range prefab, and has a power that fires one
 * enlarged projectile and empties its damage-charged power bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class Roi : Tower {
    public GameObject rangeRoi;
    public List<GameObject> towerInRange;
    private Roi() {
        Prix = 2000;
        Atq = 250;
        AS = 0.5f;

    }

    // Use this for initialization
    void Start () {

        base.Start();

        Range = Instantiate(rangeRoi, new Vector3(transform.position.x, transform.position.y, -0.05f), Case.rotation);

        TempsDerniereAttaque = Time.time;
    }

    public override void pouvoir()
    {
        GameObject projectileSpawn = Instantiate(projectile, new Vector3(transform.position.x, transform.position.y,-0.001f), Case.rotation);
        projectileSpawn.GetComponent<ProjectileRoi>().SuperAttaque = true;
        projectileSpawn.GetComponent<Projectile>().Atq = Atq;
        projectileSpawn.GetComponent<Projectile>().Lanceur = this;
        // Resetting TotalDgt empties the bar, which refills only as damage dealt climbs back to
        // 10000 in pouvoirCd.
        TotalDgt = 0;
    }
}
