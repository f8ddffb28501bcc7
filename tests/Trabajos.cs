// A test for each thing the game does, played through Programa.Escena and typed lines on the frame loop.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Trabajos {
	
	/// <summary>
	/// xUnit makes a new instance for each test, so deleting the saved file and loading again gives
	/// every test a fresh scene and no stored score.
	/// </summary>
	public Trabajos () {
		File.Delete("PlayerPrefs.txt");
		Motor.Cargar(Programa.Escena);
	}
	
	static GameObject[] Todos (string nombre) => Motor.escena.Where(g => g.name==nombre).ToArray();
	static GameObject Uno (string nombre) => Todos(nombre).SingleOrDefault();
	static int Puntaje () => Uno("puntos").GetComponent<puntajes>().enemigosAniquilados;
	
	/// <summary>
	/// Plays one empty line (one 0.1 s frame) at a time, at most 80 frames, and returns the last
	/// report; if listo already holds, it returns an empty string.
	/// </summary>
	static string JugarHasta (Func<bool> listo) {
		var informe = "";
		for (int i=0; i<80 && !listo(); i++) {
			informe = Programa.Jugar("");
		}
		return informe;
	}
	
	// Waits for the first enemy and moves the ship under it (or, apart, as far from it as it goes).
	static GameObject EsperarEnemigo (bool debajo) {
		// Twenty frames reach t=2.0, the frame in which EnemiesCome finds the first enemy.
		Programa.Jugar("20");
		var enemigo = Uno("enemigo(Clone)");
		var x = (int)enemigo.transform.position.x;
		// For example, an enemy at x=-3 with debajo false gives meta 5, so "5 RightArrow" is
		// played. At one unit a frame, as Move shows, that takes the ship to x=5.
		var meta = debajo ? x : (x<0 ? 5 : -5);
		Programa.Jugar(Math.Abs(meta)+(meta<0 ? " LeftArrow" : " RightArrow"));
		return enemigo;
	}
	
	[Fact]
	public void Move () {
		Programa.Jugar("3 RightArrow");
		Assert.Equal(3f,Uno("nave").transform.position.x,3);
		Programa.Jugar("2 -0.4");
		// Two frames at tilt -0.4 take the ship from 3 to 2.6, which is 0.2 a frame.
		Assert.Equal(2.6f,Uno("nave").transform.position.x,3);
		Programa.Jugar("20 LeftArrow");
		// Twenty frames left would pass -17, so -5 shows where the ship stops.
		Assert.Equal(-5f,Uno("nave").transform.position.x);
	}
	
	[Fact]
	public void Fire () {
		var consola = new StringWriter();
		Console.SetOut(consola);
		Programa.Jugar("3 RightArrow Space");
		Assert.Equal(new Vector3(3,-3,0),Uno("salidaDeBala").transform.position);
		// Uno throws on two matches, so holding Space for three frames made only one bullet.
		Assert.Equal(new Vector3(1,-1,0),Uno("balaJugador(Clone)").transform.position);
		Assert.Contains("suena disparo",consola.ToString());
		// Space is still held from the line before. "disparo" is no KeyCode, so it is taken as the
		// click on the fire texture, and that click makes the second bullet.
		Programa.Jugar("2 Space disparo");
		Assert.Equal(2,Todos("balaJugador(Clone)").Length);
		Programa.Jugar("47");
		Assert.Single(Todos("balaJugador(Clone)"));
	}
	
	[Fact]
	public void EnemiesCome () {
		Programa.Jugar("19");
		Assert.Empty(Todos("enemigo(Clone)"));
		Programa.Jugar("");
		var enemigo = Uno("enemigo(Clone)").transform;
		Assert.Equal(7,enemigo.position.y);
		Assert.InRange(enemigo.position.x,-5,4);
		Assert.Equal(Math.Round(enemigo.position.x),enemigo.position.x);
		Programa.Jugar("10");
		// The enemy spawned at y=7 and has fallen 2 in 10 frames.
		Assert.Equal(5,enemigo.position.y,3);
		Programa.Jugar("11");
		// The frames add up to 19+1+10+11=41, so t=4.1, past the second enemy due at t=4.
		Assert.Equal(2,Todos("enemigo(Clone)").Length);
	}
	
	[Fact]
	public void ShootOneDown () {
		var enemigo = EsperarEnemigo(true);
		Programa.Jugar("Space");
		JugarHasta(() => !Motor.escena.Contains(enemigo));
		Assert.Equal(1,Puntaje());
		Assert.Single(Todos("explosion(Clone)"));
		Assert.Single(Todos("balaJugador(Clone)"));
		Programa.Jugar("");
		Assert.Empty(Todos("balaJugador(Clone)"));
		Programa.Jugar("11");
		Assert.Empty(Todos("explosion(Clone)"));
		Assert.Contains("gui: Puntaje: 1",Programa.Jugar("20"));
	}
	
	[Fact]
	public void Floor () {
		EsperarEnemigo(false);
		var informe = JugarHasta(() => Todos("explosion(Clone)").Length>0);
		Assert.Contains("Perdiste 10 puntos dejar pasar a un enemigo!",informe);
		Assert.Equal(-10,Puntaje());
		Assert.Single(Todos("explosion(Clone)"));
		Assert.Single(Todos("enemigo(Clone)"));
		Assert.DoesNotContain("Perdiste",Programa.Jugar("30 P"));
	}
	
	[Fact]
	public void Crash () {
		var enemigo = EsperarEnemigo(true);
		var informe = JugarHasta(() => Uno("nave")==null);
		Assert.Null(Uno("nave"));
		Assert.DoesNotContain(enemigo,Motor.escena);
		Assert.Contains("Perdiste 20 puntos por estrellar tu nave!",informe);
		Assert.Equal(-20,Puntaje());
		Assert.Single(Todos("explosion(Clone)"));
		Programa.Jugar("30");
		Assert.Equal(new Vector3(0,-4,0),Uno("nave").transform.position);
		Assert.Equal(-20,Puntaje());
	}
	
	[Fact]
	public void ScoreKept () {
		Programa.Jugar("");
		Uno("puntos").GetComponent<puntajes>().enemigosAniquilados = 7;
		Programa.Jugar("Escape");
		// Escape saved the score to the file through Application.Quit. Loading again reads that
		// file back, as a new run would.
		Motor.Cargar(Programa.Escena);
		Programa.Jugar("");
		Assert.Equal(7,Puntaje());
	}
	
	[Fact]
	public void Pause () {
		var enemigo = EsperarEnemigo(false);
		var informe = Programa.Jugar("P");
		Assert.Contains("has pausado, puedes continuar o visitar uno de nuestros patrocinadores",informe);
		Assert.Contains("[continuar]",informe);
		Assert.Contains("[anuncio]",informe);
		var y = enemigo.transform.position.y;
		Programa.Jugar("30");
		Assert.Equal(y,enemigo.transform.position.y);
		Assert.Single(Todos("enemigo(Clone)"));
		informe = Programa.Jugar("2 continuar");
		Assert.DoesNotContain("[anuncio]",informe);
		Assert.DoesNotContain("[continuar]",informe);
		Assert.True(enemigo.transform.position.y<y);
	}
	
	[Fact]
	public void Quit () {
		var consola = new StringWriter();
		Console.SetOut(consola);
		// "2" plays two frames and Escape a third, reaching t=0.3. That sets Motor.fin, so "5" is
		// never read.
		Console.SetIn(new StringReader("2\nEscape\n5\n"));
		Programa.Main();
		Assert.Contains("t=0.3",consola.ToString());
		Assert.DoesNotContain("t=0.4",consola.ToString());
	}
}
