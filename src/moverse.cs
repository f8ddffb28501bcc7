/*
 * Moves the player ship sideways from device tilt and the arrow keys, clamped to x between -5 and
 * 5, and handles a crash into an enemy. On contact with an object tagged navesEnemigas, it takes
 * 20 points from the puntajes counter and raises its 20-point message. It then starts the restart
 * in botones with the current time, destroys itself and the enemy, and spawns the explosion
 * prefab.
 */
using UnityEngine;

[System.Serializable]
public class moverse : MonoBehaviour {
	
	public Transform salidaDeBala;
	
	public GameObject candela;
	
	public Transform controlesReiniciar;
	
	public GameObject cuentaPuntos;
	
	private bool flagPerdio=false;
	
	void Start () {
		Screen.SetResolution (480,640,true);
	}

	// Update is called once per frame
	void Update () {
		// Tilt moves the ship by half the acceleration value each frame, so an x acceleration of
		// 0.4 moves it 0.2 units per frame.
		transform.Translate(Input.acceleration.x*.5f,0,0);
		
		if(Input.GetKey(KeyCode.LeftArrow)){
			transform.Translate (Vector3.left*Time.deltaTime*10);
		}
		if(Input.GetKey(KeyCode.RightArrow)){
			transform.Translate (Vector3.right*Time.deltaTime*10);
		}
		
		if (gameObject.transform.position.x<-5){
			gameObject.transform.position=new Vector3(-5,gameObject.transform.position.y,gameObject.transform.position.z);
		}
		if (gameObject.transform.position.x> 5){
			gameObject.transform.position=new Vector3(5,gameObject.transform.position.y,gameObject.transform.position.z);
		}
	}
	
	void OnTriggerEnter2D (Collider2D colision){
		if (colision.gameObject.tag=="navesEnemigas"){
			flagPerdio=true;
			
			Debug.Log ("lo que sigue son los enemigos aniquilados");
			cuentaPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados=cuentaPuntos.gameObject.GetComponent<puntajes>().enemigosAniquilados-20;
			cuentaPuntos.gameObject.GetComponent<puntajes>().perdioVeinte=true;
			controlesReiniciar.gameObject.GetComponent<botones>().reiniciar=1;
			controlesReiniciar.gameObject.GetComponent<botones>().tiempo=(int)Time.time;
			Destroy(gameObject);
			Destroy(colision.gameObject);
			// The ship's transform can still be read here because Destroy takes effect only at the
			// end of the frame.
			Instantiate (candela,gameObject.transform.position,gameObject.transform.rotation);
			
		}
	}
	
}
