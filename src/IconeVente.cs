using UnityEngine;

public class IconeVente : MonoBehaviour {

	
	private Color couleurInitial  ;
	private Color couleurSurvol ;
    private Color couleurModeVenteOn;
	private bool survol;
	public GameObject iconeSouris;
	
	//METHODES

	// Use this for initialization
	void Start () {
		// The prefab field is replaced by its instance, which is kept off screen at (50, 50) while
		// not in use.
		iconeSouris = Instantiate(iconeSouris,new Vector3(50f,50f,-3),Quaternion.identity);
		couleurInitial = new Color(1f, 1f, 1f);
		couleurSurvol = new Color(240f/255f, 240f/255f, 240f/255f) ;
        couleurModeVenteOn = new Color(210f/255f, 210f/255f, 210f/255f);

	}

	// Update is called once per frame
	void Update () {

		//Si on est pas en mode vente et pas de survol on inititialise l'état de base de l'icone
		if(Main.modeVente == false && survol == false){
			//Couleur initiale
			gameObject.GetComponent<SpriteRenderer>().color = couleurInitial;
			//On depose la souris hors de la vue pour pas la voir
			iconeSouris.transform.position = new Vector3(50f,50f,-3);
		}
		//Si on est en mode vente on affiche l'icone qui suit la souris
		else if( Main.modeVente == true){
			gameObject.GetComponent<SpriteRenderer>().color = couleurModeVenteOn;
			// The cursor icon is offset 20 pixels from the mouse and placed 5 units in front of
			// the camera.
			iconeSouris.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x - 20f , Input.mousePosition.y - 20f  ,5));
		}
		//Sinon on essaie pas d'afficher l'icone hors mode vente
		else if( Main.modeVente == false){
			iconeSouris.transform.position = new Vector3(50f,50f,-3);
		}
		
	}
	//Affichage de couleur lors du survol de chaque Icone , non foncitonnel sur un kit mobile
	void OnMouseEnter(){
		survol = true;
		if(Main.modeVente == false)
			gameObject.GetComponent<SpriteRenderer>().color = couleurSurvol;
	}
    void OnMouseExit()
	{
		survol = false;
		if(Main.modeVente == false)
			gameObject.GetComponent<SpriteRenderer>().color = couleurInitial;
	}

	//Activation du mode vente  ,  On peut le faire avec la touche S aussi au clavier
	void OnMouseDown()
	{
		// Same toggle as the S key in Main.Update; both change the static modeVente.
		if(Main.modeVente == true){
			Main.modeVente = false;
		}
		else{
			Main.modeVente = true;
		}
	}

}
