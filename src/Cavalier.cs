using UnityEngine;

/// <summary>
/// The knight's power shows the landing squares around it and gives each square a link back to this
/// knight.
/// </summary>
public class Cavalier : Tower 
{

    public GameObject rangeCavalier;
    public GameObject zonePouvoirCavalier;
    private bool zoneDeplacementActive ;

      //PROPRIETES : accesseurs 
          public bool ZoneDeplacementActive{
        get {return zoneDeplacementActive;} 
        set {zoneDeplacementActive = value;}
    }
    private GameObject zoneDeplacement;
       public GameObject ZoneDeplacement{
        get {return zoneDeplacement;} 
        set {zoneDeplacement = value;}
    }


      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/
       
       
	// Constructeur
	private Cavalier(){
        Prix = 300;
        Atq = 20;
        AS = 2f;      

    }


    //Méthode appelée quand on active le pouvoir du cavalier
    public override void pouvoir(){

        //Si la zone de déplacement est affichée , on le détruit/ retire 
        if(ZoneDeplacementActive == true){
            Destroy(ZoneDeplacement);
            ZoneDeplacementActive = false;
        }
        //Si la zone de déplacement n'est pas affichée
        else{
            //On ajoute les clônes des cases de déplacement à notre cavalier ainsi qu'on change l'état de notre ZoneDeplacementActive
            ZoneDeplacement = Instantiate(zonePouvoirCavalier , new Vector3(transform.position.x , transform.position.y,-0.05f) , Quaternion.identity) ;
            ZoneDeplacementActive = true;

            //Pour toutes la collections des cases en enfants du cavalier on affiche le cadre blanc pour indiquer l'endroit des mouvements possibles ainsi que l'on pointe vers notre cavalier
            foreach(Transform caseBlanche in ZoneDeplacement.transform){
                // A white square stays visible only if a buildable board square sits at exactly
                // the same x and y; the positions are compared with exact float equality.
                foreach(GameObject caseDuPlateau in Main.tabCase){
                    //Pour assurer que la tour ne puisse pas se mettre sur une case blanche interdite
                    if(caseDuPlateau.transform.position.x == caseBlanche.transform.position.x && caseDuPlateau.transform.position.y == caseBlanche.transform.position.y && caseDuPlateau.GetComponent<Case>().estConstructible == true){
                        //Pour assurer que la tour ne puisse pas se deplacer si un monstre est sur sa case d'arrivée
                        if(Lvl == 3 || caseDuPlateau.GetComponent<Case>().CaseVide== true){
                            caseBlanche.GetComponent<SpriteRenderer>().enabled = true;
                            caseBlanche.GetComponent<ZoneDeplacement>().CavalierMouvant = gameObject;
                        }
                    }
                }
                //Pour ne pas afficher les cases blanches qui seraient inaccessibles pour le cavalier ( là où il n'y a pas de case du plateau) il détruit les cases blanches en trop.
                if(caseBlanche.GetComponent<SpriteRenderer>().enabled == false){
                    Destroy(caseBlanche.transform.gameObject);
                }
            }

        }

    }


     /*      OVERRIDE MÉTHODES       *
      *-------------------------------*/

    private void Start(){
        base.Start();
        Range = Instantiate(rangeCavalier , new Vector3(transform.position.x , transform.position.y,-0.05f) , Quaternion.identity );
        // The attack timer starts at placement time, so the first attack waits one full attack
        // interval.
        TempsDerniereAttaque = Time.time;
    }

    
}
