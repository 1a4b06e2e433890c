using UnityEngine;

/// <summary>
/// Grey overlay on a shop icon: shown when gold is short, or when the king or queen is already on
/// the board.
/// </summary>
public class IconeCarreGrise : MonoBehaviour {

	private Main main;
	public Tower tower ;


    //METHODES

    // Use this for initialization
    void Start () {
		main = GameObject.Find("Main Camera").GetComponent<Main>();
	}

	// Update is called once per frame
	void Update () {

		//gestion des icônes rist et dame: 
		if(main.Gold >= tower.Prix){
            //Verification si le roi ou la reine sont deja presentes 
		gameObject.GetComponent<SpriteRenderer>().enabled = ( tower.GetType().Name.Equals("Roi") && Main.roiPresent == true || 
															  tower.GetType().Name.Equals("Dame") && Main.damePresente == true);//Permet d'afficher ou non l'icone
        }
		else{
            //Le cadre reste noir collé
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
		
		
	}

}
