using UnityEngine;

public class Devil_cavalier : Enemy , Aura
{


    // Constructeur
    public Devil_cavalier(){
        pv = 150;
        vitesse = 2f;
        resistance = 0f;
        nom = "cavalier";
        dgt = 2;
        Gold = 100;

    }



      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/

    // Méthode appelée par l'interface Aura. Augmente la vitesse des ennemies voisins
    public void aura(){
        // Each call compounds the speed: two calls give 1.5 * 1.5 = 2.25 times the speed.
        vitesse *= 1.5f;
    }

}
