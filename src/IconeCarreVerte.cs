using UnityEngine;

public class IconeCarreVerte : MonoBehaviour {

	private Color couleurInitial ;
	private Color couleurSurvol;  
	public GameObject tower;
	private Main main;
	


    //METHODES

    // Use this for initialization
	void Start () {
		couleurInitial = new Color(1f, 1f, 1f);
		couleurSurvol = new Color(240f/255f, 240f/255f, 240f/255f) ;
		main = GameObject.Find("Main Camera").GetComponent<Main>();
	}

    //Affichage de couleur lors du survol de chaque Icone , non foncitonnel sur un kit mobile
	void OnMouseEnter()
	{
		gameObject.GetComponent<SpriteRenderer>().color = couleurSurvol;
	}
	 
	void OnMouseExit()
	{
		gameObject.GetComponent<SpriteRenderer>().color = couleurInitial;
	}

	//Bouton pour select une Tower définis grace à l'objet rentré . Roi et la dame sont unique donc on verifie si c'est le cas
	void OnMouseDown()
	{
		// These are the same gold and uniqueness rules as Case.canPlaceTower; gold is not taken
		// until the piece is placed.
		if(main.Gold >= tower.GetComponent<Tower>().Prix)
			if(!tower.GetComponent<Tower>().GetType().Name.Equals("Roi") || Main.roiPresent == false )
            	if(!tower.GetComponent<Tower>().GetType().Name.Equals("Dame") || Main.damePresente == false)
					Case.curseur(tower);
	}


}
