/*
 * Plays the shot clip once when a bullet spawns, moves it 10 units per second along its local up
 * axis, and destroys it 0.1 seconds after any trigger contact.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof (AudioSource))]
public class MovimientoBala : MonoBehaviour {
			
	public AudioSource audi;
	public AudioClip sonidoDisparo;
	
	void Start () {
		GetComponent<AudioSource>().PlayOneShot(sonidoDisparo);
		
		}

	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(0,Time.deltaTime*10,0));
	}
	void OnTriggerEnter2D(Collider2D colisionDeBala){
		Destroy(gameObject,0.1f);
	}
}
