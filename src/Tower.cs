/*
 * Base of every tower: each frame it fires a projectile at the enemy in range closest to arrival,
 * at AS shots per second, then updates the power bar and the upgrade arrow. Range trigger objects
 * fill and empty enemiesInRange and subscribe OnEnemyDestroy to each enemy's delegate. Right-click
 * upgrades when Main's gold allows. Left-click sells the tower while Main.modeVente is on;
 * otherwise it fires pouvoir once the full-bar object exists. Subclasses set stats in their
 * constructors and call base.Start from their own Start.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class Tower : MonoBehaviour
{
    private int prix;
    private int atq;
    private float aS;
    private GameObject range;
    private int lvl;
    private GameObject flecheUpgrade;
    public List<GameObject> enemiesInRange;
    public GameObject projectile;
    private float tempsDerniereAttaque;
    /// <summary>
    /// Power cooldown in seconds. A subclass that changes it after base.Start does not change the
    /// starting offset.
    /// </summary>
    protected int cdPouvoir=60;
    /// <summary>
    /// When true, the tower cannot be upgraded or use its power, never shows the upgrade arrow, and
    /// as a Roi gives no boost.
    /// </summary>
    public bool original=false;
    private Main main;
    private GameObject auralvl2;
    private GameObject auralvl3;
    private GameObject aura1;
    private GameObject aura2;
    protected float tempsDebutCdPouvoir;
    private GameObject barreCdPouvoir;
    protected GameObject barreCdPouvoirPleine;
    /// <summary>
    /// This exists only while the power is ready, and OnMouseOver checks it before calling pouvoir.
    /// </summary>
    private GameObject barreCdPouvoirPleineCD;
    /// <summary>
    /// Full bar width, read once in Start; partial widths are fractions of it.
    /// </summary>
    protected float tailleBarreCdPouvoirPleine;
    private int totalDgt;
    private AudioClip sonVente;

    public void OnEnemyDestroy(GameObject enemy)
    {
        // Called through the enemy's delegate subscribed in Range, so a destroyed enemy leaves the
        // target list.
        enemiesInRange.Remove(enemy);
    }
    public int Prix
    {
        get { return prix; }
        set { prix = value; }
    }
    public int Atq
    {
        get { return atq; }
        set { atq = value; }
    }
    public float AS
    {
        get { return aS; }
        set { aS = value; }
    }
    public GameObject Range
    {
        get { return range; }
        set
        {
            range = value;
            // Links this tower to the Range on the object and on each direct child, and each of
            // them needs a Range component.
            range.GetComponent<Range>().tower = this;
            foreach (Transform child in range.transform)
            {
                child.GetComponent<Range>().tower = this;
            }
            
        }
    }
    public int Lvl
    {
        get { return lvl; }
        set { lvl = value; }
    }
    public float TempsDerniereAttaque
    {
        get { return tempsDerniereAttaque; }
        set { tempsDerniereAttaque = value; }
    }
    public int TotalDgt
    {
        get { return totalDgt; }
        set { totalDgt = value; }
    }
    public GameObject FlecheUpgrade
    {
        get { return flecheUpgrade; }
        set { flecheUpgrade = value; }
    }
    public GameObject Aura1
    {
        get { return aura1; }
        set { aura1 = value; }
    }
    public GameObject Aura2
    {
        get { return aura2; }
        set { aura2 = value; }
    }
    public GameObject BarreCdPouvoir
    {
        get { return barreCdPouvoir; }
        set { barreCdPouvoir = value; }
    }
    public GameObject BarreCdPouvoirPleineCD
    {
        get { return barreCdPouvoirPleineCD; }
        set { barreCdPouvoirPleineCD = value; }
    }
    
    protected void Start()
    {
        enemiesInRange = new List<GameObject>();
        lvl = 1;
        FlecheUpgrade = Resources.Load<GameObject>("upgrade");
        // Replaces the loaded prefab with a scene instance offset up and to the right.
        FlecheUpgrade = Instantiate(FlecheUpgrade, new Vector3(transform.position.x + 0.25f, transform.position.y + 0.25f, -0.05f), Quaternion.identity);
        auralvl2 = Resources.Load<GameObject>("upgradeAura1");
        auralvl3 = Resources.Load<GameObject>("upgradeAura2");
        barreCdPouvoirPleine = Resources.Load<GameObject>("barreCdPouvoirPleine");
        BarreCdPouvoir = Resources.Load<GameObject>("barreCdPouvoir");
        
        // A Cavalier keeps the prefab reference here instead of a bar in the scene.
        if (GetType().Name != "Cavalier")
        {
            BarreCdPouvoir = Instantiate(BarreCdPouvoir, new Vector3(transform.position.x-0.3f, transform.position.y-0.3f, -0.1f), Quaternion.identity);
        }
        
        main = GameObject.Find("Main Camera").GetComponent<Main>();
        tailleBarreCdPouvoirPleine = BarreCdPouvoir.transform.localScale.x;

        // Marks the cooldown as elapsed at time 0: Time.time - (-60) is at least 60.
        tempsDebutCdPouvoir = -cdPouvoir; 
        sonVente = Resources.Load<AudioClip>("pieceVenteSon");
    }

    // Update is called once per frame
    void Update()
    {
        
        if (enemiesInRange.Count > 0)
        {
            GameObject target = null;
            // If every enemy's distanceArrivee is 10000 or more, target stays null.
            float distancecible = 10000;
            foreach (GameObject enemy in enemiesInRange)
            {
                if (enemy.GetComponent<Enemy>().distanceArrivee() < distancecible)
                {
                    distancecible = enemy.GetComponent<Enemy>().distanceArrivee();
                    target = enemy;
                }
            }
            // AS 0.5 gives one shot every 2 s, and a Roi boost of 1.5 makes AS 0.75, or about one
            // shot every 1.33 s. The first shot waits a full interval, since Roi and Tour set
            // TempsDerniereAttaque in Start.
            if (Time.time - TempsDerniereAttaque > 1 / AS)
            {
                GameObject projectileSpawn = Instantiate(projectile, new Vector3(transform.position.x, transform.position.y,-0.001f), Case.rotation);
                projectileSpawn.GetComponent<Projectile>().Cible = target;
                projectileSpawn.GetComponent<Projectile>().Atq = Atq;
                projectileSpawn.GetComponent<Projectile>().Lanceur = this;
                TempsDerniereAttaque = Time.time;
            }
           
        }
        pouvoirCd();
        upgrade();
       
    }

    /// <summary>
    /// Power bar logic per type: Pion and Roi charge through damage dealt, 3000 and 10000; Dame
    /// counts down while her power is active, then divides AS by 4; the others charge over cdPouvoir
    /// seconds. Having BarreCdPouvoirPleineCD means the power can be used.
    /// </summary>
    protected void pouvoirCd()
    {
        
        // A Cavalier has no cooldown bar in the scene; its ready marker is created once here, 25
        // units from the tower, and this method never removes it.
        if (GetType().Name == "Cavalier")
        {
            if (BarreCdPouvoirPleineCD == null)
            {
                BarreCdPouvoirPleineCD = Instantiate(barreCdPouvoirPleine, new Vector3(transform.position.x + 25f, transform.position.y + 25f, -0.11f), Quaternion.identity);
            }

        }
        else if (GetType().Name == "Pion" || GetType().Name == "Roi")
        {
            // Below the threshold, the bar width is the share of damage dealt: a Pion at 1500
            // shows half width.
            if ((GetType().Name == "Pion" && TotalDgt < 3000) || (GetType().Name == "Roi" && TotalDgt < 10000))
            {
                if (BarreCdPouvoirPleineCD != null)
                {
                    // Removes the ready marker once pouvoir has reset TotalDgt.
                    Destroy(BarreCdPouvoirPleineCD, 0);
                }
                Vector3 tailleBarre = BarreCdPouvoir.transform.localScale;
                if (GetType().Name == "Pion")
                {
                    tailleBarre.x = (TotalDgt / 3000f) * tailleBarreCdPouvoirPleine;
                }
                else
                {
                    tailleBarre.x = (TotalDgt / 10000f) * tailleBarreCdPouvoirPleine;
                }
                BarreCdPouvoir.transform.localScale = tailleBarre;
            }
            else if (BarreCdPouvoirPleineCD == null)
            {
                BarreCdPouvoirPleineCD = Instantiate(barreCdPouvoirPleine, new Vector3(transform.position.x, transform.position.y - 0.3f, -0.11f), Quaternion.identity);
            }
        }
        else if (GetType().Name == "Dame" && gameObject.GetComponent<Dame>().PouvoirDameActif && (Time.time - tempsDebutCdPouvoir <= gameObject.GetComponent<Dame>().DureePouvoirDame))
        {
            if (BarreCdPouvoirPleineCD != null)
            {
                Destroy(BarreCdPouvoirPleineCD);
            }
            Vector3 tailleBarre = BarreCdPouvoir.transform.localScale;
            // The bar empties as the power runs: with duration 10 and 4 s elapsed, 60% of the
            // width is left.
            tailleBarre.x = tailleBarreCdPouvoirPleine - ((Time.time - tempsDebutCdPouvoir) / (gameObject.GetComponent<Dame>().DureePouvoirDame)) * tailleBarreCdPouvoirPleine;
            BarreCdPouvoir.transform.localScale = tailleBarre;
        }
        else if (GetType().Name == "Dame" && gameObject.GetComponent<Dame>().PouvoirDameActif && (Time.time - tempsDebutCdPouvoir > gameObject.GetComponent<Dame>().DureePouvoirDame))
        {
            // Reverses the Dame power's x4 and restarts the cooldown once its duration is over.
            AS /= 4;
            gameObject.GetComponent<Dame>().PouvoirDameActif = false;
            tempsDebutCdPouvoir = Time.time;
        }
        else if ((Time.time - tempsDebutCdPouvoir) < cdPouvoir) 
        {
            if (BarreCdPouvoirPleineCD != null)
            {
                Destroy(BarreCdPouvoirPleineCD);
            }
            Vector3 tailleBarre = BarreCdPouvoir.transform.localScale;
            // The bar fills over cdPouvoir: a Tour 10 s into its 40 s cooldown shows a quarter
            // bar.
            tailleBarre.x = ((Time.time - tempsDebutCdPouvoir) / (cdPouvoir)) * tailleBarreCdPouvoirPleine;
            BarreCdPouvoir.transform.localScale = tailleBarre;
              
        }
        else if (BarreCdPouvoirPleineCD == null)
        {
            // With the cooldown over and no marker yet, it is created here, which enables pouvoir
            // on left-click.
            BarreCdPouvoirPleineCD = Instantiate(barreCdPouvoirPleine, new Vector3(transform.position.x, transform.position.y-0.3f, -0.11f), Quaternion.identity);
        }
    }

    private void upgrade()
    {
        // Level 1 needs 2 * Prix gold and level 2 needs 4 * Prix, so a Tour costs 2000 and then
        // 4000. A level 3 tower never shows the arrow.
        if(((Lvl == 1 && main.Gold >= 2*Prix)||(Lvl == 2 && main.Gold >= 4*Prix)) && !original)
        {
            FlecheUpgrade.GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        { FlecheUpgrade.GetComponent<SpriteRenderer>().enabled = false; }
    }
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (Lvl == 1 && main.Gold >= 2 * Prix && !original)
            {
                Lvl = 2;
                // Atq doubles with each upgrade: 250 becomes 500, then 1000.
                Atq *= 2;
                main.Gold -= 2 * Prix;
                Aura1 = Instantiate(auralvl2, new Vector3(transform.position.x, transform.position.y, -0.01f), Quaternion.identity);

            }
            else if (Lvl == 2 && main.Gold >= 4 * Prix && !original)
            {
                Lvl = 3;
                Atq *= 2;
                main.Gold -= 4 * Prix;
                Aura2 = Instantiate(auralvl3, new Vector3(transform.position.x, transform.position.y, -0.01f), Quaternion.identity);
                // Level 3's aura replaces level 2's.
                Destroy(Aura1);
            }
          
        }
        else if (Input.GetMouseButtonDown(0)){

            if (Main.modeVente)
            {
                // Integer division: Prix 1000 refunds 500, and Prix 1010 also refunds 500.
                main.Gold += (Prix / 20) *10;
                AudioSource.PlayClipAtPoint(sonVente, main.transform.position);
                // Clears Main's flags for these tower types when one is sold.
                if (GetType().Name == "Roi") { Main.roiPresent = false; }
                if (GetType().Name == "Dame") { Main.damePresente = false; }
                if (GetType().Name == "Cavalier")
                {
                    // Selling a Cavalier while its move zone is shown destroys the zone's
                    // children.
                    Cavalier Cav = (Cavalier)this;
                    if (Cav.ZoneDeplacementActive)
                    {
                        foreach (Transform child in Cav.ZoneDeplacement.transform)
                        {
                            Destroy(child.transform.gameObject);
                        }
                    }
                }
                Destroy(FlecheUpgrade);
                if (GetType().Name != "Cavalier" && BarreCdPouvoir != null)
                {
                    Destroy(BarreCdPouvoir);
                }
                if (BarreCdPouvoirPleineCD != null)
                {
                    Destroy(BarreCdPouvoirPleineCD);
                }
                if (Aura1 != null)
                { Destroy(Aura1); }
                if (Aura2 != null)
                { Destroy(Aura2); }
                Destroy(range);
                // Destroy takes effect at the end of the frame, so the loop below still reads this
                // tower's position to free the matching Case.
                Destroy(gameObject);
                foreach (GameObject ca in Main.tabCase)
                {
                    if (ca.transform.position.x == transform.position.x && ca.transform.position.y == transform.position.y)
                    { ca.GetComponent<Case>().CaseVide = true; break; }

         
                }
                // Each sale turns selling mode off again.
                Main.modeVente = false;

            }
            else if (BarreCdPouvoirPleineCD != null && !original)
            {
                
                pouvoir();
            }
        }
    }
 
    /// <summary>
    /// Each tower's power, run on left-click when ready. Tour restarts tempsDebutCdPouvoir and Roi
    /// resets TotalDgt, so the bar starts over.
    /// </summary>
    public abstract void pouvoir();
}
