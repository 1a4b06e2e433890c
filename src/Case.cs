using UnityEngine;

/// <summary>
/// One Case sits on each board square; it places the selected piece when clicked and tracks whether
/// the square is occupied.
/// </summary>
public class Case : MonoBehaviour {

    public GameObject pion , cavalier , fou , tour , roi , dame;

    private GameObject tower;
    private Main main;
    private GameObject towerCase;    
    private bool caseVide = true;

    /// <summary>
    /// The selection is static, so every square shares a single cursor piece and its range preview.
    /// </summary>
    public static GameObject pieceCurseur;
    public static GameObject rangePieceCurseur;
    private bool posSouris;
    public bool estConstructible;
    /// <summary>
    /// Shared rotation used by every placed piece; Start sets it to 180 degrees around Z.
    /// </summary>
    public static Quaternion rotation = Quaternion.identity;


      //PROPRIETES : accesseurs 
          public bool CaseVide{
        get {return caseVide;} 
        set {caseVide = value;}
    }

    public GameObject Tower
    {
        get { return tower; }
        set { tower = value; }
    }

    // Méthode appelée avant le premier Update
    private void Start()
    {   
      
        main = GameObject.Find("Main Camera").GetComponent<Main>();

        // Each Case runs this in Start, but every square writes the same value to the shared
        // rotation.
        rotation.eulerAngles = new Vector3(0, 0, 180);


    }


      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/

    // Méthode appelée à chaque frame
    private void Update()
    {
        //Pour selectionner un type de piece avec les touches du clavier : une seule case lit les touches, sinon chaque case basculerait la selection
        if(gameObject == Main.tabCase[0]){
        if(Input.GetKeyDown(KeyCode.A)){
            curseur(GameObject.Find("pion"));
        }
        if(Input.GetKeyDown(KeyCode.Z)){
            curseur(GameObject.Find("cavalier"));
        }
        if(Input.GetKeyDown(KeyCode.E)){
            curseur(GameObject.Find("fou"));
        }
        if(Input.GetKeyDown(KeyCode.R)){
            curseur(GameObject.Find("tour"));
        }
        if(Input.GetKeyDown(KeyCode.T)){
            curseur(GameObject.Find("roi"));
        }
        if(Input.GetKeyDown(KeyCode.Y)){
            curseur(GameObject.Find("dame"));
        }
        }

        //Pour faire suivre à la piece et sa portée posée la piece suivant la souris
        if(pieceCurseur != null && rangePieceCurseur != null){
            if( posSouris == true){
                rangePieceCurseur.transform.position = new Vector3(transform.position.x , transform.position.y , -2);
            }
            rangePieceCurseur.transform.position = new Vector3(pieceCurseur.transform.position.x , pieceCurseur.transform.position.y , -2);
            if( posSouris == true){
                pieceCurseur.transform.position = new Vector3(transform.position.x , transform.position.y , -2);
            }
            pieceCurseur.transform.position = new Vector3(pieceCurseur.transform.position.x , pieceCurseur.transform.position.y , -2);


        }

    }



    //Méthode appelée quand on selectionne une piece
    public static void curseur(GameObject go){

        //Si la piece curseur n'a pas de valeur
        if(pieceCurseur == null){
            pieceCurseur = go;           

            //on cherche la range de la Tour associé avec le meme nom 
            rangePieceCurseur = GameObject.Find("Range"+ go.GetComponent<Tower>().name);
        }
        //On selectionne une autre piece sans en avoir poser une
        else if(pieceCurseur != go){
            // The old preview is moved off screen to (100, 100) rather than destroyed, because
            // these are the shared scene objects.
            rangePieceCurseur.transform.position = new Vector3(100 , 100 , -11);
            pieceCurseur.transform.position = new Vector3(100 , 100 , -11);
            rangePieceCurseur = GameObject.Find("Range"+ go.GetComponent<Tower>().name); 
            pieceCurseur = go;
        }
        //On selectionne la meme piece : annulation de la selection
        else if(pieceCurseur == go){   
            rangePieceCurseur.transform.position = new Vector3(100 , 100 , -11);
            rangePieceCurseur = null;
            pieceCurseur.transform.position = new Vector3(100 , 100 , -11);
            pieceCurseur = null;
        }

    }
    //Méthode répondant si on a selectionné une piece au préalable ou une piece où a de l'argent suffisant
    bool canPlaceTower(){
        if(pieceCurseur != null && main.Gold >= pieceCurseur.GetComponent<Tower>().Prix && estConstructible == true && CaseVide == true){          
            // The king and the queen may each be placed only once; these checks run before the
            // gold is taken.
            if(pieceCurseur.name == "roi" && Main.roiPresent == true)
                return false;
            if(pieceCurseur.name == "dame" && Main.damePresente == true)
                return false;
            main.Gold -= pieceCurseur.GetComponent<Tower>().Prix;
            return true;
        }
        return false;
        
    }


     /*      OVERRIDE MÉTHODES       *
      *-------------------------------*/

    private void OnMouseEnter(){
        posSouris = true;
    }
    private void OnMouseExit(){
        posSouris = false;
    }


    //Méthode instanciant une nouvelle Tour
    private void OnMouseDown(){

        // Placing a piece calls curseur with that same piece, which goes through the cancel branch
        // and clears the selection after every placement.
        if(pieceCurseur != null && canPlaceTower()){
            //Pion
            if(pieceCurseur.name == "pion") {
                Tower = Instantiate(pion, new Vector3(transform.position.x , transform.position.y,-0.04f),rotation);
                curseur(GameObject.Find("pion"));
            }
            //Cavalier
            else if(pieceCurseur.name == "cavalier"){
                Tower = Instantiate(cavalier, new Vector3(transform.position.x , transform.position.y,-0.04f),rotation);
                curseur(GameObject.Find("cavalier"));
            }
            //Fou
            else if(pieceCurseur.name == "fou"){
                Tower = Instantiate(fou, new Vector3(transform.position.x , transform.position.y,-0.04f),rotation);
                curseur(GameObject.Find("fou"));
            }
            //Tour 
            else if(pieceCurseur.name == "tour"){
                Tower = Instantiate(tour, new Vector3(transform.position.x , transform.position.y,-0.04f),rotation);
                curseur(GameObject.Find("tour"));
            }
            //Roi
            else if(pieceCurseur.name == "roi"){
                Tower = Instantiate(roi, new Vector3(transform.position.x , transform.position.y,-0.04f),rotation);
                curseur(GameObject.Find("roi"));
                Main.roiPresent = true;
            }
            //Dame
            else if(pieceCurseur.name == "dame"){
                Tower = Instantiate(dame, new Vector3(transform.position.x , transform.position.y,-0.04f),rotation);
                curseur(GameObject.Find("dame"));
                Main.damePresente = true;
            }
            
            CaseVide = false;
        }
        
        
    }
    
}
