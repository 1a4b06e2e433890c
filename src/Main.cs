/*
 * Holds the game's gold, wave and life, and each property setter refreshes its on-screen Text. It
 * also keeps static state shared with Case and the towers: the board cells, the flags that limit
 * roi and dame to one each, and sale mode, which the S key toggles.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour {

    public Text WaveAffichage;
    public Text goldAffichage;
    public Text pointDeVieAffichage;
    private int gold;
    private int wave;
    private int pointDeVie;
    public static GameObject[] tabCase;
    public string difficulte;

    public static bool roiPresent;
    public static bool damePresente;
    public static int nombreDeWave ;
    private SpawnEnemy spawn;
    public static bool modeVente;

       
    public int Gold{
        get {return gold;} 
        set {gold = value;
            goldAffichage.text = "Gold: " + gold;
            }
    }

    
    public int Wave{
        get {return wave;} 
        set {wave = value;
             // The wave is stored from 0 but shown from 1, so wave 0 with 10 waves shows "Wave:
             // 1/10".
             WaveAffichage.text = "Wave: " + (wave + 1) + "/" +nombreDeWave;}
    }
    
    
    public int PointDeVie{
        get {return pointDeVie;} 
        set {pointDeVie = value;
            pointDeVieAffichage.text = "PV: "+pointDeVie;}
    }



	// Méthode appelée avant le premier Update
	private void Start()
	{
        tabCase = GameObject.FindGameObjectsWithTag("case");

        //Quantité d'argent différente selon la difficulté
        if (difficulte == "difficile" || difficulte == "HR" || difficulte == "DTHR"){
			Gold = 500;
        }
		else if (difficulte == "facile"|| difficulte == "EZ"){
			Gold = 700;

        }
		else{
			Gold = 600;

        }

        Wave = 0;
        PointDeVie = 100;

	}

    private void Update()
    {
        //KeyCode pour activer ou stopper le mode vente grace à la touche S
        if(Input.GetKeyDown(KeyCode.S))
        {
            if (modeVente == true){
			    modeVente = false;
		    }
		    else{
			    modeVente = true;
		    }
        }
    }





}
