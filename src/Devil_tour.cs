using UnityEngine;

public class Devil_tour : Enemy , Aura
{


    // Constructeur
    public Devil_tour(){
        pv = 2000;
        vitesse = 1f;
        resistance = 0f;
        nom = "tour";
        dgt = 10;
        Gold = 500;

    }


      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/



     // Méthode appelée par l'interface Aura. Augmente la vitesse des ennemies voisins
    public void aura(){
        // Each call compounds: vitesse grows by 1.5 times every time.
        vitesse *= 1.5f;
    }

}
