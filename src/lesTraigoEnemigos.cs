/*
 * Spawns the enemy prefab every tiempoEnemigos seconds, at y 7 and a random whole x from -5 to 4,
 * while pausa is false. Each frame it also moves every object tagged navesEnemigas down 2 units
 * per second, or holds them still while botones has set pausa.
 */
using UnityEngine;

[System.Serializable]
public class lesTraigoEnemigos : MonoBehaviour {
	
	public GameObject enemigos;
	
	int tiempoTemporal;
	public float tiempoEnemigos;
	
	public bool pausa;
	
	public GameObject[] losMalosSuelo;
	int x;
	
	
	void Start () {
		tiempoTemporal=(int)Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		losMalosSuelo=GameObject.FindGameObjectsWithTag("navesEnemigas");
		// tiempoTemporal is truncated to whole seconds. With tiempoEnemigos at 2 and a spawn at
		// 3.7 s, the next spawn is due at 5 s. The timer is not reset while paused, so a spawn
		// that is already due happens on the first frame after the pause ends.
		if (Time.time>=(tiempoTemporal+tiempoEnemigos)){
			if (pausa==false){
				Instantiate (enemigos,new Vector3(Random.Range (-5,5),7,0),enemigos.transform.rotation);
				tiempoTemporal=(int)Time.time;
			}
		}
		if (pausa==true){
			for (x=0;x<losMalosSuelo.Length;x++){
				enemigos.gameObject.GetComponent<siMeDisparasMuero>().velocidad=0;
				losMalosSuelo[x].gameObject.transform.Translate(Vector3.up*Time.deltaTime*(0));
			}
		}else {
			for (x=0;x<losMalosSuelo.Length;x++){
				enemigos.gameObject.GetComponent<siMeDisparasMuero>().velocidad=0;
				losMalosSuelo[x].gameObject.transform.Translate(Vector3.up*Time.deltaTime*(-2));
			}
		}
	}
}
