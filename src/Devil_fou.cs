/*
 * Devil_fou stats: difficulty scales its 500 health, for example to 700 on "difficile".
 */
using UnityEngine;

public class Devil_fou : Enemy 
{


    // Constructeur
    public Devil_fou(){
        pv = 500;
        vitesse = 1.5f;
        resistance = 0f;
        nom = "fou";
        dgt = 4;
        Gold = 200;

    }

}
