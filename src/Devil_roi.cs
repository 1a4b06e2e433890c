/*
 * Devil_roi stats: at speed 0.5 it needs 10 seconds per 5 units of path.
 */
using UnityEngine;

public class Devil_roi : Enemy 
{


    // Constructeur
    public Devil_roi(){
        pv = 300000;
        vitesse = 0.5f;
        resistance = 0f;
        nom = "roi";
        dgt = 100;
        Gold = 1000;

    }

}
