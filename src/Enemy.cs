using UnityEngine;

/// <summary>
/// Walks the waypoint path, takes damage from projectiles, and pays gold when it dies or reaches
/// the end.
/// </summary>
public class Enemy : MonoBehaviour {

    protected int pv;
    public float vitesse;
    protected float resistance;
    private int gold;
    protected float temps_avantgo;
    private Main main;
    public GameObject[] waypoints;
    private int currentWaypoint ;

    private float tempsDernierWaypoint;
    protected string nom;
    protected int dgt;
    private int pvActuel;
    public float vitesseActuel;
    private float tailleBarreDeViePleine;

      //Délégué
    public delegate void EnemyDelegate (GameObject enemy);
    /// <summary>
    /// Invoked from OnDestroy whatever the cause, whether the enemy is killed or reaches the end of
    /// the path.
    /// </summary>
    public EnemyDelegate enemyDelegate;

     //PROPRIETES : accesseurs 
    public int PvActuel{
        get {return pvActuel;} 
        set {pvActuel = value;}
    }
    private float tempsSlow;
    public float TempsSlow{
        get {return tempsSlow;} 
        set {tempsSlow = value;}
    }
    private float tempsDebutSlow;
    public float TempsDebutSlow{
        get {return tempsDebutSlow;} 
        set {tempsDebutSlow = value;}
    }
    private bool estSlow;
    public bool EstSlow{
        get {return estSlow;} 
        set {estSlow = value;}
    }
    
    private float tempsDebutFreeze;
    public float TempsDebutFreeze{
        get {return tempsDebutFreeze;} 
        set {tempsDebutFreeze = value;}
    }
    private bool estFreeze;
    public bool EstFreeze{
        get {return estFreeze;} 
        set {estFreeze = value;}
    }
    public int Gold{
        get {return gold;} 
        set {gold = value;}
    }
    private GameObject glace;
    public GameObject Glace{
        get {return glace;} 
        set {glace = value;}
    }
    private float tempsFreeze;
    public float TempsFreeze{
        get {return tempsFreeze;} 
        set {tempsFreeze = value;}
    }



     /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/

    // Constructeur principale
    public Enemy(int pv, float vitesse, float resistance, float temps_avantgo){
        this.pv = pv;
        this.vitesse = vitesse;
        this.resistance = resistance;
        this.temps_avantgo = temps_avantgo;
        
    }
    
    // Constructeur par défaut
    public Enemy(){
        pv = 0;
        vitesse = 0f;
        resistance = 0f;
        temps_avantgo = 0f;
        nom = "enemy";
        dgt = 0;
        currentWaypoint = 0 ;
    }

    
    
    // Méthode appelée avant le premier Update
    private void Start()
    {
        tempsDernierWaypoint = Time.time;
        main = GameObject.Find("Main Camera").GetComponent<Main>();

        tailleBarreDeViePleine = transform.GetChild(1).localScale.y;

        //Difficulté , multiplie les caractéristiques principales suivant la difficulté
        if(main.difficulte == "difficile" || main.difficulte == "HR" || main.difficulte == "DTHR")
            pv = (int)(pv * 1.4f);
        else if(main.difficulte == "facile" || main.difficulte == "EZ")
            pv = (int)(pv * 0.7f);
        if(main.difficulte == "double" || main.difficulte == "DT" || main.difficulte == "DTHR")
            vitesse = 2 * vitesse;
        
        // Current health is set only after scaling, so the health bar ratio is 1 at spawn.
        PvActuel = pv ;
        vitesseActuel = vitesse;

        //Sert pour le début , pour apparaître à la seconde case et non à la première
        transform.position = waypoints[0].transform.position;
    }

    /// <summary>
    /// Distance to the end of the path: the waypoints left dominate, and among enemies at the same
    /// waypoint the one that reached it first scores lower. The time term is the arrival time as a
    /// share of the time now, under 100, so it never outweighs a waypoint however long the game
    /// runs. With 5 waypoints, waypoint 3 reached at t=12 when the time is 24 gives 249.5.
    /// </summary>
    public float distanceArrivee() {
        return (waypoints.Length - currentWaypoint) * 100 + 99 * tempsDernierWaypoint / Time.time;
    }


    // Méthode appelée à la destruction de l'enemy , execute le delegation
    private void OnDestroy()
    {
        if (enemyDelegate != null)
        {
             enemyDelegate(gameObject);
        }
          
    }

    // Méthode appelée à chaque frame
    private void Update()
    {
        
        //Mécanique de destruction des enemies
        if(PvActuel <= 0){
            //Gain d'or
            main.Gold += gold;
            //Si l'enemy est gelé avec un glaçon sur lui
            if(Glace != null){
                Destroy(Glace);
            }
            //On supprime l'enemy 
            Destroy(gameObject);     
            return;
        }



        //Pour la barre de vie des enemies on l'anime en rapportant pv et y localScale
        Vector3 taille = transform.GetChild(1).localScale;
        // The health bar is child index 1 and scales on y. Health 50 of 200 with a full size of 1
        // gives 0.25.
        taille.y = ((float)PvActuel / pv)*tailleBarreDeViePleine;
        transform.GetChild(1).localScale = taille;

        //On instancie la position courante et celle prochaine pour que l'enemy avance vers nos waypoints de la map
        Vector3 pointCurrent = transform.position;
        // waypoints[0] is the spawn point, so there must be at least 2 waypoints.
        Vector3 pointNext = waypoints[currentWaypoint+1].transform.position;

        //l'enemy avance vers waypoints du chebin
        gameObject.transform.position = Vector3.MoveTowards(pointCurrent, pointNext, Time.deltaTime * vitesseActuel);
        if(gameObject.transform.position.Equals(pointNext)){
            //Si l'enemy n'a pas encore terminé son chemin il avance vers le prochain waypoint du chemin
            if (currentWaypoint < waypoints.Length -2){
                currentWaypoint++;
                tempsDernierWaypoint = Time.time;
            }
            //Si l'enemy a terminé son chemin on détruit l'enemy, on perd ses dégâts en PV et on gagne la moitié des golds que donne habituellement l'enemy en destruction
            else{
                Destroy(gameObject); 
                // Reaching the end costs lives equal to dgt and still pays half the gold, rounded
                // down by integer division: 45 gives 22.
                main.PointDeVie -= dgt;
                main.Gold += gold/2;
            }
        }

        //Execution de l'effet de Slow de l'enemy
        if (estSlow && Time.time - tempsDebutSlow > tempsSlow)
        {
            estSlow = false;
            // Ending the slow doubles the current speed, which assumes the slow had halved it.
            vitesseActuel = vitesseActuel*2;
        }
        //Execution de l'effet de Freeze de l'enemy
        if (estFreeze && Time.time - TempsDebutFreeze > TempsFreeze){
            if(Glace != null){
                Destroy(Glace);
            }
            EstFreeze = false;
            if(estSlow == true){
                // Leaving the freeze restores the base speed, halved if a slow is still running.
                vitesseActuel = vitesse/2;
            }
            else{
                vitesseActuel = vitesse;
            }
        }


        
    }

}   
