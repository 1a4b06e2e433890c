/*
 * Devil_dame stats: 50000 health, and reaching the path's end costs 50 life.
 */
using UnityEngine;

public class Devil_dame : Enemy 
{


    // Constructeur
    public Devil_dame(){
        pv = 50000;
        vitesse = 1.5f;
        resistance = 0f;
        nom = "dame";
        dgt = 50;
        Gold = 2000;

    }

}
