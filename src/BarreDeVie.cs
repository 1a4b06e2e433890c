using UnityEngine;


public class BarreDeVie : MonoBehaviour {



	/// <summary>
	/// Default values only; this class reads and writes nothing yet.
	/// </summary>
	public float maxHealth = 100f;	// Points de vie maximum de la barre de vie
	public float currentHealth = 100f;	// Points de vie actuel
	private float originalScale;


      /*        DEFINITIONS DES MÉTHODE         *
       *--------------------------------------*/

    
	// Méthode appelée avant le premier Update
	private void Start()
	{
	}

	// Méthode appelée à chaque frame
	private void Update()
	{
	}



}
