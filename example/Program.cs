// Builds in plain code the scene that the scripts expect (no Unity scene file is
// written) and plays it from typed lines, one line at a time; README.md gives the line format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Programa {
	
	public static void Main () {
		Motor.Cargar(Escena);
		string linea;
		while (!Motor.fin && (linea=Console.ReadLine())!=null) {
			Console.Write(Jugar(linea));
		}
		Application.Quit();
	}
	
	static GameObject Objeto (string nombre, float x = 0, float y = 0, float ancho = 0, string tag = "Untagged", bool prefab = false) {
		var objeto = new GameObject(nombre,!prefab) { tag = tag };
		objeto.transform.position = new Vector3(x,y,0);
		if (ancho>0) {
			objeto.AddComponent<Collider2D>().ancho = ancho;
		}
		return objeto;
	}
	
	// Also called by the engine stand-in on Application.LoadLevel.
	public static void Escena () {
		var puntos = Objeto("puntos");
		puntos.AddComponent<puntajes>();
		
		var explosion = Objeto("explosion", prefab: true);
		explosion.AddComponent<seAcabaLaExplosion>();
		
		var enemigo = Objeto("enemigo", ancho: 1, tag: "navesEnemigas", prefab: true);
		var muero = enemigo.AddComponent<siMeDisparasMuero>();
		muero.candela = explosion;
		muero.losPuntos = puntos.transform;
		
		var bala = Objeto("balaJugador", ancho: 1, prefab: true);
		bala.AddComponent<AudioSource>();
		bala.AddComponent<MovimientoBala>().sonidoDisparo = new AudioClip { name = "disparo" };
		
		var enemigos = Objeto("enemigos");
		var traigo = enemigos.AddComponent<lesTraigoEnemigos>();
		traigo.enemigos = enemigo;
		traigo.tiempoEnemigos = 2;
		
		var banner = Objeto("banner");
		banner.AddComponent<GoogleMobileAdsDemoScript>();
		
		var nave = Objeto("nave", 0, -4, 1);
		var salida = Objeto("salidaDeBala", 0, -3);
		salida.transform.parent = nave.transform;
		
		var controles = Objeto("controles");
		var boton = controles.AddComponent<botones>();
		boton.proyectil = bala;
		boton.salidaDeLaBala = salida.transform;
		boton.botonDisparo = new Texture { name = "disparo" };
		boton.menuStyle = new GUIStyle();
		boton.continuarStyle = new GUIStyle();
		boton.losEnemigos = enemigos;
		boton.BottomBanner = banner.transform;
		
		var mover = nave.AddComponent<moverse>();
		mover.candela = explosion;
		mover.controlesReiniciar = controles.transform;
		mover.cuentaPuntos = puntos;
		mover.salidaDeBala = salida.transform;
		
		Objeto("suelo", 0, -6, 20, "suelo");
	}
	
	// Plays one typed line, 0.1 s a frame, and reports the time, what the GUI drew in the last
	// frame and each object in the scene.
	public static string Jugar (string linea) {
		int cuadros = 1;
		float inclinacion = 0;
		string clic = null;
		var teclas = new List<KeyCode>();
		foreach (var palabra in linea.Split(' ',StringSplitOptions.RemoveEmptyEntries)) {
			if (int.TryParse(palabra,out var n)) {
				cuadros = n;
			} else if (palabra.Contains('.')) {
				inclinacion = float.Parse(palabra,CultureInfo.InvariantCulture);
			} else if (Enum.TryParse(palabra,out KeyCode tecla)) {
				teclas.Add(tecla);
			} else {
				clic = palabra;
			}
		}
		for (int i=0; i<cuadros && !Motor.fin; i++, clic=null) {
			Motor.Cuadro(0.1f,teclas,inclinacion,clic);
		}
		var informe = new StringBuilder(FormattableString.Invariant($"t={Time.time:0.0}\n"));
		foreach (var texto in Motor.gui) {
			informe.Append("  gui: "+texto+"\n");
		}
		foreach (var objeto in Motor.escena) {
			informe.Append("  "+objeto.name+" "+objeto.transform.position+"\n");
		}
		return informe.ToString();
	}
}
