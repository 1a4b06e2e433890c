using UnityEngine;

public class Pion : Tower 
{

    public GameObject rangePion;
    public GameObject dame;


      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/

	// Constructeur
	private Pion(){
        Prix = 100;
        Atq = 10;
        AS = 1f;      

    }

    protected void Start(){
        base.Start();
        Range = Instantiate(rangePion , new Vector3(transform.position.x , transform.position.y,-0.05f) , Case.rotation) ;
        TempsDerniereAttaque = Time.time;
        // The pawn's full-cooldown bar is set to null; the Destroy in pouvoir is then passed a
        // null reference.
        BarreCdPouvoirPleineCD = null;
    }

    //Méthode appelée lors de l'activation du pouvoir du pion , Place une tour dame à la place
    public override void pouvoir(){
        // Promotion: the queen spawns on the same square and takes over the Case's Tower
        // reference. The queen's uniqueness flag is not set here.
        GameObject towerDame = Instantiate(dame,new Vector3(transform.position.x,transform.position.y,-0.04f),Case.rotation);
        foreach(GameObject go in Main.tabCase){
            // The square is matched by exact float equality of x and y with this pawn.
            if(go.transform.position.x == transform.position.x){
                if(go.transform.position.y == transform.position.y){
                    go.GetComponent<Case>().Tower = towerDame;
                }
            }
        }

        //Détruit les patrties UI qui ne servent plus 
        Destroy(FlecheUpgrade);
        Destroy(BarreCdPouvoir);
        Destroy(BarreCdPouvoirPleineCD);
        if(Aura1 != null){
            Destroy(Aura1);
        }
        if(Aura2 != null){
            Destroy(Aura2);
        }
        
        //Détruit le pion
        Destroy(Range);
        Destroy(gameObject);
    }

    
}
