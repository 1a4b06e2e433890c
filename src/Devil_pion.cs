/*
 * Devil_pion stats: killing it gives 40 gold, and letting it escape gives 20.
 */
using UnityEngine;


public class Devil_pion : Enemy
{
    // Constructeur
    public Devil_pion(){
        pv = 100;
        vitesse = 1f;
        resistance = 0f;
        nom = "pion";
        dgt = 1;
        Gold = 40;

    }

}
