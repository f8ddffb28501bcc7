using UnityEngine;

[System.Serializable]
public class seAcabaLaExplosion : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The explosion removes itself one second after appearing.
		Destroy(gameObject,1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
