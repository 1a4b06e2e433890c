/*
 * Dame tower: it costs 3000 gold, and Case allows only one of it, setting Main.damePresente once
 * it is placed. Its power quadruples the attack rate and records when its cooldown (cdPouvoir 60)
 * begins.
 */
using UnityEngine;

public class Dame : Tower 
{

    public GameObject rangeDame;
    private bool pouvoirDameActif = false;
    private int dureePouvoirDame = 5;

      //PROPRIETES : accesseurs 
      public bool PouvoirDameActif{
        get {return pouvoirDameActif;} 
        set {pouvoirDameActif = value;}
    }
    public int DureePouvoirDame{
        get {return dureePouvoirDame;} 
        set {dureePouvoirDame = value;}
    }


      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/

    // Constructeur
    private Dame(){
        Prix = 3000;
        Atq = 250;
        AS = 2f;
    }

    // Méthode du pouvoir de la dame, multiplie la vitesse d'attaque par 4
    public override void pouvoir(){
        // With the base AS of 2, one activation raises it to 8.
        AS *= 4;
        tempsDebutCdPouvoir = Time.time;
        PouvoirDameActif = true;


    }



     /*      OVERRIDE MÉTHODES       *
      *-------------------------------*/


    // Initialisation des variables
    private void Start()
    {
        base.Start();
        // Case.rotation is the 180-degree z rotation set in Case.Start.
        Range = Instantiate(rangeDame, new Vector3(transform.position.x , transform.position.y,-0.05f) , Case.rotation);
        TempsDerniereAttaque = Time.time;

        cdPouvoir = 60;
    }

    
}
