/*
 * Handles an enemy's collisions and draws the score box. A trigger hit from an object named
 * balaJugador(Clone) adds one point and replaces the enemy with an explosion. Touching an object
 * tagged suelo takes 10 points, starts the 3-second penalty message in puntajes, explodes the
 * enemy, and destroys the tagged enemies after the first two found.
 */
using UnityEngine;

[System.Serializable]
public class siMeDisparasMuero : MonoBehaviour {
	
	public GameObject candela;
	
	public int numeroEnemigos;
	
	public Transform losPuntos;
	
	public GUIStyle estiloPuntajes;
	
	public float velocidad = -2;
	
	public GameObject[] losMalosSuelo;
	int x;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D other){
		
		// Instantiate names copies with a "(Clone)" suffix, so this matches spawned instances of
		// balaJugador, not the prefab itself.
		if (other.gameObject.name=="balaJugador(Clone)"){
			losPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados=losPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados+1;
			// numeroEnemigos ends up equal to the score before this hit; for example, it becomes 7
			// when the score rises from 7 to 8.
			numeroEnemigos=losPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados-1;
			Debug.Log ("enemigos: "+losPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados);
			Destroy (gameObject);
			Instantiate(candela,gameObject.transform.position,gameObject.transform.rotation);
		}
		
		if (other.gameObject.tag=="suelo"){
			losPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados=losPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados-10;
			losPuntos.gameObject.GetComponent<puntajes>().flagPerdio=false;
			// Recording the time and clearing flagPerdio makes puntajes hide the 10-point message
			// 3 seconds from now.
			losPuntos.gameObject.GetComponent<puntajes>().tiempo=(int)Time.time;
			losPuntos.gameObject.GetComponent<puntajes>().perdioDiez=true;
			Destroy (gameObject);
			Instantiate(candela,gameObject.transform.position,gameObject.transform.rotation);
			
			
			
			losMalosSuelo=GameObject.FindGameObjectsWithTag("navesEnemigas");
			for(x=2;x<losMalosSuelo.Length;x++){
					Destroy(losMalosSuelo[x]);
				}
			
		}
	}
	
	void OnGUI(){
		GUI.Box(new Rect(10,70,200,20),"Puntaje: "+ losPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados.ToString(),estiloPuntajes);
		
	}
}
