using UnityEngine;




/// <summary>
/// Homing shot: it follows a live target and applies damage only when it arrives.
/// </summary>
public class Projectile : MonoBehaviour {

    private Tower lanceur ;
    private float vitesse;
    private GameObject cible;
    private float tempsCreation;
    private int atq;
    protected AudioClip son;  


      //PROPRIETES : accesseurs 
    public GameObject Cible{
        get {return cible;} 
        set {cible = value;}
    }
    public int Atq{
        get {return atq;} 
        set {atq = value;}
    }
    public float Vitesse{
        get {return vitesse;} 
        set {vitesse = value;}
    }
        public float TempsCreation{
        get {return tempsCreation;} 
        set {tempsCreation = value;}
    }
    public Tower Lanceur{
        get {return lanceur;} 
        set {lanceur = value;}
    }

    void Start () {
        
        //Son du canon de la tour
        son = Resources.Load<AudioClip>("sonProjectile");
        AudioSource.PlayClipAtPoint(son,new Vector3(transform.position.x,transform.position.y,-3));

        //instantiation pour le projectile
        TempsCreation = Time.time;
        // The speed is set in Start, which overrides any Vitesse assigned just after Instantiate.
        vitesse = 2;
    }

    // Update is called once per frame
    void Update () {

        //Destruction du projectile si plus de cible
        if(cible == null){
            // The shot disappears without dealing damage if its target dies first.
            Destroy(gameObject);
        }
        else {

            //Deplacement du projectile 
            Vector3 posProjectile = transform.position;
            Vector3 cibleEnemie = cible.transform.position;
            float distance = Vector3.Distance(posProjectile, cibleEnemie);
            float dureeTrajet = distance/Vitesse;
            float tempsEcoule = Time.time - TempsCreation;

            //Le projectile vole vers la cible 
            gameObject.transform.position = Vector3.Lerp(posProjectile, cibleEnemie, tempsEcoule / dureeTrajet);

            //Si le projectile arrive à destination il se detrui et inflige on mal à l'ennemi ainsi qu'ajouté aux dommages de la tour 
            if(gameObject.transform.position.Equals(cibleEnemie)){
                Destroy(gameObject);
                // Damage is applied through PvActuel; Enemy.Update handles the death and the gold
                // on its next frame.
                cible.GetComponent<Enemy>().PvActuel -= atq;
                // Damage is also credited to the tower that fired, so Lanceur must be set.
                lanceur.TotalDgt += atq;
            }
        }


    }
}
