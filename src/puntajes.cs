/*
 * Holds the kill score. It loads the score from the enemyNumber PlayerPrefs key on start and
 * writes it back every frame. It also shows a penalty message while perdioDiez or perdioVeinte is
 * set. Other scripts set tiempo and clear flagPerdio, and 3 seconds later Update clears both
 * messages and sets flagPerdio so the reset runs once.
 */
using UnityEngine;

[System.Serializable]
public class puntajes : MonoBehaviour {
	
	public string puntaje;
	public int enemigosAniquilados;
	public bool perdioVeinte=false;
	public bool perdioDiez=false;
	public GUIStyle perdioTextura;
	
	public int tiempo;
	
	public bool flagPerdio;
	
	void Start () {
		if (PlayerPrefs.HasKey("enemyNumber")==true){
			enemigosAniquilados=PlayerPrefs.GetInt("enemyNumber");
		}
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetInt("enemyNumber",enemigosAniquilados);
		
		
		if (Time.time>=(tiempo+3)&&flagPerdio==false ){
			perdioDiez=false;
			perdioVeinte=false;
			flagPerdio=true;
		}
	}
	
	
	void OnGUI(){
		if (perdioDiez==true){
			GUI.Label(new Rect(10,100,480,30),"Perdiste 10 puntos dejar pasar a un enemigo!",perdioTextura);
		}
		if (perdioVeinte==true){
			GUI.Label(new Rect(10,100,480,30),"Perdiste 20 puntos por estrellar tu nave!",perdioTextura);
		}
	}
}
