/*
 * Moves a knight onto the grid cell under this clicked zone, swapping places with any tower
 * already there. Start records the knight's origin; on click, a first pass over Main.tabCase finds
 * the target cell, moves the knight and its attachments there, and either marks the cell occupied
 * or sends the occupant to the origin. A second pass then updates the origin cell, and the zone's
 * parent is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoneDeplacement : MonoBehaviour
{
    /// <summary>
    /// Knight to move; it must be assigned before Start runs, because Start reads the origin from
    /// it.
    /// </summary>
    private GameObject cavalierMouvant;
    public GameObject CavalierMouvant
    {
        get { return cavalierMouvant; }
        set { cavalierMouvant = value; }
    }

    /// <summary>
    /// Knight's origin, fixed once in Start and left at 0 if no knight was set by then; a
    /// swapped-out tower is sent here.
    /// </summary>
    private float x;
    private float y;

    void Start()
    {
        if(cavalierMouvant != null)
        {
            x = cavalierMouvant.transform.position.x;
            y = cavalierMouvant.transform.position.y;
        }
    }

    void OnMouseDown()
    {
        bool echange = false;
        GameObject towerEchangee = null;
        foreach (GameObject c in Main.tabCase)
        {
            // A cell matches only on exact float equality of x and y, so the zone must sit
            // precisely on a cell position.
            if (c.transform.position.x == this.transform.position.x && c.transform.position.y == this.transform.position.y)
            {
                cavalierMouvant.GetComponent<AudioSource>().PlayOneShot(cavalierMouvant.GetComponent<AudioSource>().clip);
                //On recupere la tour sur la case
                towerEchangee = c.GetComponent<Case>().Tower;
                //On place le cavalier sur la case
                c.GetComponent<Case>().Tower = cavalierMouvant;
                cavalierMouvant.transform.position = new Vector3(c.transform.position.x, c.transform.position.y, cavalierMouvant.transform.position.z);
                cavalierMouvant.GetComponent<Cavalier>().Range.transform.position = new Vector3(c.transform.position.x, c.transform.position.y, cavalierMouvant.GetComponent<Cavalier>().Range.transform.position.z);
                //On bouge la fleche d'amélioration
                cavalierMouvant.GetComponent<Cavalier>().FlecheUpgrade.transform.position = new Vector3(c.transform.position.x + 0.25f, c.transform.position.y + 0.25f, -0.05f);
                if (cavalierMouvant.GetComponent<Cavalier>().Aura1 != null)
                {
                    cavalierMouvant.GetComponent<Cavalier>().Aura1.transform.position = new Vector3(c.transform.position.x, c.transform.position.y, -0.01f);
                }
                if (cavalierMouvant.GetComponent<Cavalier>().Aura2 != null)
                {
                    cavalierMouvant.GetComponent<Cavalier>().Aura2.transform.position = new Vector3(c.transform.position.x, c.transform.position.y, -0.01f);
                }
                // An empty cell only has its flag set; an occupied one triggers the swap, and its
                // flag stays occupied.
                if (c.GetComponent<Case>().CaseVide == true)
                {
                    c.GetComponent<Case>().CaseVide = false;
                }
                else
                {
                    echange = true;
                    //Resout le probleme d'inversion
                    towerEchangee.transform.position = new Vector3(x, y, towerEchangee.transform.position.z);
                    towerEchangee.GetComponent<Tower>().Range.transform.position = new Vector3(x, y, towerEchangee.GetComponent<Tower>().Range.transform.position.z);
                    //On bouge la fleche d'amélioration
                    towerEchangee.GetComponent<Tower>().FlecheUpgrade.transform.position = new Vector3(x + 0.25f, y + 0.25f, -0.05f);
                    //On bouge la barre de CD de l'ancienne tour
                    if (towerEchangee.GetComponent<Tower>().GetType().Name != "Cavalier")
                    {
                        // Knight occupants skip this step; other towers get their cooldown bar
                        // moved to the origin offset by (-0.3, -0.3).
                        towerEchangee.GetComponent<Tower>().BarreCdPouvoir.transform.position = new Vector3(x - 0.3f, y - 0.3f, -0.1f);
                        // The full-cooldown bar is optional, so it moves only when present.
                        if (towerEchangee.GetComponent<Tower>().BarreCdPouvoirPleineCD != null)
                        {
                            towerEchangee.GetComponent<Tower>().BarreCdPouvoirPleineCD.transform.position = new Vector3(x, y - 0.3f, -0.11f);
                        }
                    }

                    if (towerEchangee.GetComponent<Tower>().Aura1 != null)
                    {
                        towerEchangee.GetComponent<Tower>().Aura1.transform.position = new Vector3(x, y, -0.01f);
                    }
                    if (towerEchangee.GetComponent<Tower>().Aura2 != null)
                    {
                        towerEchangee.GetComponent<Tower>().Aura2.transform.position = new Vector3(x, y, -0.01f);
                    }
                }
            }
        }
        //On libere l'ancienne case ou on y place la tour echangee
        foreach (GameObject c in Main.tabCase)
        {
            // Second pass runs after the first so towerEchangee is known before the old cell is
            // written.
            if (c.transform.position.x == x)
            {
                if (c.transform.position.y == y)
                {
                    // Without a swap the origin cell is freed; with one it receives the displaced
                    // tower instead.
                    if (!echange)
                    {
                        c.GetComponent<Case>().CaseVide = true;
                    }
                    else
                    {
                        c.GetComponent<Case>().Tower = towerEchangee;
                    }
                }
            }
        }

        // Destroying the parent removes this zone with it; Unity defers destruction to the end of
        // the frame, so the next line still runs.
        Destroy(this.transform.parent.gameObject);
        // Clears the knight's active-move-zone flag once the move is complete.
        cavalierMouvant.GetComponent<Cavalier>().ZoneDeplacementActive = false;
    }
}
