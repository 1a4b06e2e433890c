/*
 * Trigger area of a tower: enemies overlapping it join the tower's enemiesInRange and are watched
 * for destruction. For a Roi, towers tagged noir in range get their AS multiplied by a level-based
 * boost, which is swapped when the Roi levels up and removed when they leave.
 */
using System.Collections.Generic;
using UnityEngine;

public class Range : MonoBehaviour {
    public Tower tower;
    // Boost and Roi level given to each tower, so that each one is swapped when the Roi levels up.
    private Dictionary<GameObject, float> boostRoi = new Dictionary<GameObject, float>();
    private Dictionary<GameObject, int> lvlEntree = new Dictionary<GameObject, int>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Stay fires on every physics step of an overlap, so each branch checks membership first and
    /// acts once per enemy, or once per Roi level.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Enemy"))
        {
            if (!tower.enemiesInRange.Contains(other.gameObject))
            {
                tower.enemiesInRange.Add(other.gameObject);
                Enemy enemy = other.gameObject.GetComponent<Enemy>();
                // The tower drops the enemy from its list when the enemy's delegate fires.
                enemy.enemyDelegate += tower.OnEnemyDestroy;
            }
        } else if(tower.GetType().Name == "Roi" && other.gameObject.tag.Equals("noir") ){
           
           // Runs again when the Roi's level has changed since this tower's boost, so the boost
           // already given can be swapped for the new level's value.
           if (!tower.gameObject.GetComponent<Roi>().towerInRange.Contains(other.gameObject) || tower.Lvl != lvlEntree[other.gameObject])
           {
               // Towers flagged original give no boost. The lvlEntree lookup above only runs for
               // towers already listed, which get their entry in the same pass that lists them.
               if (!tower.original)
               {
                    if (!tower.gameObject.GetComponent<Roi>().towerInRange.Contains(other.gameObject))
                    {
                    tower.gameObject.GetComponent<Roi>().towerInRange.Add(other.gameObject);
                    }
                    else
                    {
                    // The old boost is undone before the new one is applied: AS 0.5 boosted at
                    // level 1 is 0.75, and at level 2 becomes 0.75 / 1.5 * 1.75 = 0.875.
                    other.gameObject.GetComponent<Tower>().AS = other.gameObject.GetComponent<Tower>().AS / boostRoi[other.gameObject];
                    }
                lvlEntree[other.gameObject] = tower.Lvl;
                    // Tower only sets Lvl to 1, 2 or 3, so one of these cases sets the boost.
                    if (lvlEntree[other.gameObject] == 1)
                    {
                   boostRoi[other.gameObject] = 1.5f;
                    }
                    if (lvlEntree[other.gameObject] == 2)
                    {
                   boostRoi[other.gameObject] = 1.75f;
                    }
                    if (lvlEntree[other.gameObject] == 3)
                    {
                   boostRoi[other.gameObject] = 2f;
                    }

                    other.gameObject.GetComponent<Tower>().AS = other.gameObject.GetComponent<Tower>().AS * boostRoi[other.gameObject];
               }
           }

        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Enemy"))
        {
            tower.enemiesInRange.Remove(other.gameObject);
            Enemy enemy = other.gameObject.GetComponent<Enemy>();
            enemy.enemyDelegate -= tower.OnEnemyDestroy;
        }else if (tower.GetType().Name == "Roi" && other.gameObject.tag.Equals("noir") && !tower.original)
        {
            
            tower.gameObject.GetComponent<Roi>().towerInRange.Remove(other.gameObject);
            // Dividing by the stored boost returns the tower to its unboosted AS.
            other.gameObject.GetComponent<Tower>().AS = other.gameObject.GetComponent<Tower>().AS / boostRoi[other.gameObject];
        }
    }
}
