/*
 * Spawns each wave's enemies one at a time along the shared waypoints. Once a wave is fully
 * spawned and no Enemy-tagged object remains, it advances Main's wave counter and pays a gold
 * bonus.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour
{
    public GameObject testEnemyPion;
    public static int TempsEntreWaves=10;
    public GameObject[] waypoints;
    public Wave[] waves;
    Main main;
    private float tempsDernierSpawn;
    private int nombreEnemySpawn=0;

    // Use this for initialization
    void Start()
    {
        Main.nombreDeWave = waves.Length;
        tempsDernierSpawn = Time.time;
        main = GameObject.Find("Main Camera").GetComponent<Main>();
        main.Wave = main.Wave; //pour synchroniser l'écran
    }

    // Update is called once per frame
    void Update()
    {
        int i = main.Wave;
        if (i < waves.Length)
        {
            float tempsDepuisDernierSpawn = Time.time - tempsDernierSpawn;
            float spawnInterval = waves[i].spawnInterval;
            int lengthEnemy = waves[i].enemyDeLaWave.Length;
            // The first enemy of a wave waits TempsEntreWaves (10 s) after the last spawn or the
            // end of the previous wave, and later ones wait spawnInterval: with 2 s, enemies
            // appear at 10, 12 and 14 s.
            if ((nombreEnemySpawn==0 && tempsDepuisDernierSpawn > TempsEntreWaves) || (nombreEnemySpawn > 0 && tempsDepuisDernierSpawn > spawnInterval))
            {
                if (nombreEnemySpawn < lengthEnemy)
                {
                    tempsDernierSpawn = Time.time;
                    GameObject spawnedEnemy = Instantiate(waves[i].enemyDeLaWave[nombreEnemySpawn]);
                    spawnedEnemy.GetComponent<Enemy>().waypoints = waypoints;
                    nombreEnemySpawn += 1;
                }

            }
            print(GameObject.FindGameObjectWithTag("Enemy") == null);
            if (nombreEnemySpawn == lengthEnemy && GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                // Finishing wave index 0 sets Wave to 1 and pays 100, while finishing index 2 pays
                // 300. Resetting the counter and the timer makes the next wave wait the full
                // delay.
                main.Wave+=1;
                main.Gold += 100 * main.Wave;
                nombreEnemySpawn = 0;
                tempsDernierSpawn = Time.time;
            }


        }

    }
}
