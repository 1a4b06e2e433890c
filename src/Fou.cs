/*
 * Fou tower: it costs 600, with attack 10 and AS 10. Its power launches four ProjectileFouPouvoir
 * objects from its position, one along each diagonal. Start places its range object and starts the
 * attack timer. pouvoir gives each projectile an X/Y direction pair and a link back to this tower,
 * then records when the cooldown (cdPouvoir 20) began.
 */
using UnityEngine;

public class Fou : Tower 
{

    public GameObject rangeFou;
    public GameObject projectilePouvoir;


      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/
       

	// Constructeur
	private Fou(){
        Prix = 600;
        Atq = 10;
        // AS is shots per second: Tower fires every 1 / AS seconds.
        AS = 10f;      

    }

    private void Start(){
        base.Start();
        // The range sits at z -0.2, unlike the -0.05 used by the other towers' ranges, and takes
        // the shared Case.rotation.
        Range = Instantiate(rangeFou , new Vector3(transform.position.x , transform.position.y,-0.2f) , Case.rotation) ;
        TempsDerniereAttaque = Time.time;
        cdPouvoir = 20;
    }

    //Méthode appelée quand on active le pouvoir du fou , puis initialisation des directions du projectile diagonalement et le lanceur
    public override void pouvoir(){
        GameObject pouvoir1 = Instantiate(projectilePouvoir,new Vector3(transform.position.x , transform.position.y,-0.05f),Case.rotation);
        // The four (X, Y) pairs are (8,8), (-8,8), (8,-8) and (-8,-8), one sign pair for each
        // diagonal.
        pouvoir1.GetComponent<ProjectileFouPouvoir>().X = 8;
        pouvoir1.GetComponent<ProjectileFouPouvoir>().Y = 8;
        // FouLanceur lets each projectile refer back to the tower that fired it.
        pouvoir1.GetComponent<ProjectileFouPouvoir>().FouLanceur = this;

        GameObject pouvoir2 = Instantiate(projectilePouvoir,new Vector3(transform.position.x , transform.position.y,-0.05f),Case.rotation);
        pouvoir2.GetComponent<ProjectileFouPouvoir>().X = -8;
        pouvoir2.GetComponent<ProjectileFouPouvoir>().Y = 8;
        pouvoir2.GetComponent<ProjectileFouPouvoir>().FouLanceur = this;

        GameObject pouvoir3 = Instantiate(projectilePouvoir,new Vector3(transform.position.x , transform.position.y,-0.05f),Case.rotation);
        pouvoir3.GetComponent<ProjectileFouPouvoir>().X = 8;
        pouvoir3.GetComponent<ProjectileFouPouvoir>().Y = -8;
        pouvoir3.GetComponent<ProjectileFouPouvoir>().FouLanceur = this;

        GameObject pouvoir4 = Instantiate(projectilePouvoir,new Vector3(transform.position.x , transform.position.y,-0.05f),Case.rotation);
        pouvoir4.GetComponent<ProjectileFouPouvoir>().X = -8;
        pouvoir4.GetComponent<ProjectileFouPouvoir>().Y = -8;
        pouvoir4.GetComponent<ProjectileFouPouvoir>().FouLanceur = this;
     
     tempsDebutCdPouvoir = Time.time;
    }

    
}
