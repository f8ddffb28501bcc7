/*
 * Handles player input for firing, pausing, quitting and the restart after a crash. Space or the
 * on-screen fire button spawns a bullet clone at salidaDeLaBala, which is destroyed after 5
 * seconds. Once moverse sets reiniciar to 1 and records tiempo, each frame destroys the tagged
 * enemies after the first two found, then reloads the current scene after 3 seconds. Pausing sets
 * the pause flag on lesTraigoEnemigos and the banner flag, and the continuar button in OnGUI
 * clears both.
 */
using UnityEngine;

[System.Serializable]
public class botones : MonoBehaviour {
	
	public GameObject proyectil;
	private GameObject ClonProyectil;
	
	public Texture derecha;
	public Texture izquierda;
	public Texture botonDisparo;
	
	public Transform salidaDeLaBala;
	
	
	public int reiniciar;
	public int tiempo;
	
	public GameObject[] losMalosSeVan;
	int x;
	
	bool seVeElMenu = false;
	public GUIStyle menuStyle;
	public GUIStyle continuarStyle;
	public GameObject losEnemigos;
	public Transform BottomBanner;
	
	// Update is called once per frame
	void Update () {
		losMalosSeVan=GameObject.FindGameObjectsWithTag("navesEnemigas");
		
		
		if(Input.GetKeyDown (KeyCode.Space)){
			ClonProyectil=(GameObject)Instantiate(proyectil,salidaDeLaBala.transform.position,salidaDeLaBala.transform.rotation);
			Destroy(ClonProyectil,5);
		}
		
		if (reiniciar==1){
			
				// The loop starts at index 2, so the first two objects returned by the tag search
				// are kept on each pass.
				for (x=2;x<losMalosSeVan.Length;x++){
					Destroy(losMalosSeVan[x]);
				}
			// For example, a crash recorded at tiempo 12 reloads the scene on the first frame
			// where Time.time reaches 15.
			if (tiempo+3<=Time.time){
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		
		if(Input.GetKey (KeyCode.Escape)){
			Application.Quit();
		}
		
		if(Input.GetKey (KeyCode.Menu) || Input.GetKey (KeyCode.P)){
			seVeElMenu=true;
			losEnemigos.gameObject.GetComponent<lesTraigoEnemigos>().pausa=true;
			BottomBanner.gameObject.GetComponent<GoogleMobileAdsDemoScript>().MostrarBottomAd=true;
		}
	}
	
	void OnGUI(){
		
		if (seVeElMenu==true){
			GUI.Label(new Rect(10,90,460,480),"has pausado, puedes continuar o visitar uno de nuestros patrocinadores",menuStyle);
			
			if(GUI.Button(new Rect(100,310,300,30),"continuar",continuarStyle)){
				seVeElMenu=false;
				losEnemigos.gameObject.GetComponent<lesTraigoEnemigos>().pausa=false;
				BottomBanner.gameObject.GetComponent<GoogleMobileAdsDemoScript>().MostrarBottomAd=false;
			}
		}
		
		if(GUI.Button(new Rect(Screen.width/2-35,Screen.height-80,70,70),botonDisparo)){
			ClonProyectil=(GameObject)Instantiate(proyectil,salidaDeLaBala.transform.position,salidaDeLaBala.transform.rotation);
			Destroy(ClonProyectil,5);
		}
	}
}
