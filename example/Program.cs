// The host's part, in place of the engine and its scene (no scene file exists): builds in code, on
// inactive objects, the scene that the scripts' fields imply, wires it, activates it and plays it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Jogo {

	/// <summary>
	/// Every object made through Objeto, so that Fechar can destroy the whole scene; the tests
	/// build their objects through it too.
	/// </summary>
	static List<GameObject> objetos = new List<GameObject>();

	/// <summary>
	/// Handles that Main and the tests use to reach into the built scene: the player's Controle and
	/// Collider, the two menu buttons and the four speed buttons.
	/// </summary>
	public Controle controle;
	public Collider jogador;
	public BotoesMenu[] botoes = new BotoesMenu[2];
	public MudaVelocidade[] velocidades = new MudaVelocidade[4];

	/// <summary>
	/// Creates the object inactive. The stub runs a script's Awake and OnEnable only on activation,
	/// so every script added here can have all its fields filled before either one runs.
	/// </summary>
	public static GameObject Objeto (string nome){
		var go = new GameObject(nome);
		go.SetActive(false);
		objetos.Add(go);
		return go;
	}

	/// <summary>
	/// Ends the scene, as quitting or loading another one would.
	/// </summary>
	public static void Fechar (){
		// if(go) skips objects that are already destroyed. Destroy deactivates each object first,
		// so its scripts get OnDisable and lose their coroutines before leaving the scene.
		// PlayerPrefs is left alone, and the relaunch in Main relies on that.
		foreach(var go in objetos) if(go) UnityEngine.Object.Destroy(go);
		objetos.Clear();
	}

	public static Passeio Passo (float x, float y, float z, float giro, float duracao){
		// Half the turn in radians, for a rotation about Y. For example, giro 45 gives meio ≈
		// 0.393 and rotation (0, 0.383, 0, 0.924), the same turn that eulerAngles gives in
		// degrees.
		double meio = giro * Math.PI / 360;
		var pose = new Transmorfo { localPosition = new Vector3(x, y, z), eulerAngles = new Vector3(0, giro, 0), localScale = new Vector3(1, 1, 1),
			rotation = new Quaternion(0, (float)Math.Sin(meio), 0, (float)Math.Cos(meio)) };
		return new Passeio { destino = pose, duracao = duracao };
	}

	public static Transforma Caminho (string nome, bool loop, params Passeio[] passos){
		var caminho = Objeto(nome).AddComponent<Transforma>();
		// Disabled, so activation gives it Awake but no OnEnable. Host.Step runs none of its Start
		// or Update until something enables it.
		caminho.enabled = false;
		caminho.loop = loop;
		caminho.destino = passos;
		return caminho;
	}

	public static Jogo Montar (){
		var jogo = new Jogo();
		var jogador = Objeto("jogador");
		jogador.tag = "Player";
		jogo.jogador = jogador.AddComponent<Collider>();
		var motor = jogador.AddComponent<CharacterMotor>();
		// The player starts without control and with Correr switched off; Estado reports these as
		// controle and correr.
		motor.canControl = false;
		var controle = jogo.controle = jogador.AddComponent<Controle>();
		var correr = controle.correr = jogador.AddComponent<Correr>();
		correr.enabled = false;
		correr.motor = motor;
		correr.control = controle;
		controle.placar = Objeto("placar").AddComponent<TextMesh>();
		controle.estrelaPlacar = Objeto("estrelaPlacar").AddComponent<MeshRenderer>();
		// Two distinct textures, so that Estado can tell by reference whether the score icon shows
		// estrelaCompleta.
		controle.estrelaCompleta = new Texture2D(1, 1);
		controle.estrelaVazia = new Texture2D(1, 1);
		controle.introducao = Objeto("introducao");
		controle.help = Objeto("help");
		controle.help.AddComponent<Help>();
		controle.mensagemVelocidade = Objeto("mensagemVelocidade");
		controle.constelacao = new Star[3];
		for(var i = 0; i < controle.constelacao.Length; i++){
			var go = Objeto("estrela" + i);
			go.AddComponent<MeshRenderer>();
			var estrela = controle.constelacao[i] = go.AddComponent<Star>();
			estrela.id = i;
			estrela.controle = controle;
			estrela.comemora = go.AddComponent<AudioSource>();
			// The stars stand apart along x, at 10, 20 and 30, and each pos2 is one unit above its
			// star's position.
			estrela.pos1 = go.transform.position = new Vector3(10 * i + 10, 1, 0);
			estrela.pos2 = new Vector3(10 * i + 10, 2, 0);
		}

		var menu = Objeto("continua");
		menu.AddComponent<AudioSource>();
		menu.AddComponent<MeshRenderer>();
		var continua = controle.telaContinua = menu.AddComponent<Continue>();
		continua.controle = controle;
		continua.motor = motor;
		continua.telas = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		continua.placares = new int[2];
		// Each button gets its index as id; button 0 is the one Main hovers over and clicks as
		// continue.
		for(var i = 0; i < jogo.botoes.Length; i++){
			var botao = jogo.botoes[i] = Objeto("botao" + i).AddComponent<BotoesMenu>();
			botao.continua = continua;
			botao.id = i;
		}
		// The intro camera path; its last step switches on the Ativar that closes the intro.
		var fimIntro = controle.introducao.AddComponent<Ativar>();
		fimIntro.enabled = fimIntro.permanente = false;
		fimIntro.objetos = new[] { controle.introducao };
		continua.inicio = Caminho("inicio", false, Passo(0, 5, -10, 45, 8), Passo(0, 2, 0, 0, 8));
		continua.inicio.destino[1].espera = 1;
		continua.inicio.destino[1].ligar = fimIntro;
		continua.inicio.destino[1].ativar = true;
		// Loops between +30 and −30 degrees about Y.
		continua.girassois = Caminho("girassois", true, Passo(0, 0, 0, 30, 2), Passo(0, 0, 0, -30, 2));

		var ajuste = correr.ajuste = Objeto("ajuste");
		var navegar = correr.controle = ajuste.AddComponent<ControleNavegar>();
		navegar.mouse = jogador.AddComponent<MouseLook>();
		navegar.mostradorMover = Objeto("mostradorMover").AddComponent<TextMesh>();
		navegar.mostradorVisao = Objeto("mostradorVisao").AddComponent<TextMesh>();
		var clique = Objeto("clique").AddComponent<AudioSource>();
		// One button per value: velocidades[0] holds −1 and velocidades[3] holds 3. The tests
		// click buttons 0 and 1 for the move speed and buttons 2 and 3 for the view.
		var valores = new[] { -1, 1, 2, 3 };
		for(var i = 0; i < valores.Length; i++){
			var botao = jogo.velocidades[i] = Objeto("velocidade" + valores[i]).AddComponent<MudaVelocidade>();
			botao.controle = navegar;
			botao.valor = valores[i];
			// All four buttons share one AudioSource.
			botao.ardio = clique;
		}

		// These objects stay inactive after Montar; the tests activate ajuste by hand before they
		// use the panel.
		var inativos = new[] { controle.estrelaPlacar.gameObject, controle.help, controle.mensagemVelocidade, menu, ajuste, jogador };
		foreach(var go in objetos.ToArray()) if(Array.IndexOf(inativos, go) < 0) go.SetActive(true);
		// The player is activated last, so its scripts' Awake and OnEnable run when the rest of
		// the scene is already active.
		jogador.SetActive(true);
		return jogo;
	}

	static string Liga (string nome, bool ligado){
		// For example, Liga("menu", true) gives " menu on".
		return " " + nome + (ligado ? " on" : " off");
	}

	/// <summary>
	/// Sums up on one line what the player sees. Stars print as * when active and . when not, so
	/// with only stars 0 and 1 active the line ends in **.
	/// </summary>
	static string Estado (Controle c){
		return "HUD '" + c.placar.text + "'" + Liga("icone", c.estrelaPlacar.gameObject.active)
			+ (c.estrelaPlacar.material.mainTexture == c.estrelaCompleta ? " cheio" : "") + Liga("controle", c.telaContinua.motor.canControl)
			+ Liga("correr", c.correr.enabled) + Liga("velocidade", c.mensagemVelocidade.active) + Liga("intro", c.introducao.active)
			+ Liga("caminho", c.telaContinua.inicio.enabled) + (c.help ? Liga("help", c.help.active) : " help removido")
			+ Liga("menu", c.telaContinua.gameObject.active) + " tempo x" + Time.timeScale
			+ " estrelas " + string.Join("", Array.ConvertAll(c.constelacao, e => e.gameObject.active ? "*" : "."));
	}

	/// <summary>
	/// Frames played so far. It is never reset, so the relaunch in Main continues the count.
	/// </summary>
	static int quadro;
	/// <summary>
	/// The last summary printed. It is null at first, so the first Mostrar always prints.
	/// </summary>
	static string ultimo;

	// Plays frames of 0.02 s, printing the player's view whenever it changes.
	static void Jogar (Jogo jogo, int quadros){
		for(var q = 0; q < quadros; q++){
			// One frame of 0.02 s times Time.timeScale; at scale 1, 1400 frames make 28 s.
			Host.Step();
			quadro++;
			Mostrar(jogo);
		}
	}

	static void Mostrar (Jogo jogo){
		var estado = Estado(jogo.controle);
		if(estado != ultimo) Console.WriteLine("quadro " + quadro + ": " + estado);
		ultimo = estado;
	}

	static void Main (){
		Console.WriteLine("== first launch, nothing saved");
		var jogo = Montar();
		Mostrar(jogo);
		Jogar(jogo, 1400);
		Console.WriteLine("-- the player enters stars 0 and 1");
		// The message reaches a star's scripts only while the star's object is active, and it
		// passes the player's collider as the argument.
		foreach(var i in new[] { 0, 1 }) jogo.controle.constelacao[i].gameObject.SendMessage("OnTriggerEnter", jogo.jogador);
		Mostrar(jogo);
		Jogar(jogo, 150);
		// Sent to the player's object, which holds Controle; no frame is played after it.
		jogo.controle.gameObject.SendMessage("OnApplicationQuit");
		Console.WriteLine("-- quit: saved xtr = " + PlayerPrefs.GetInt("xtr"));
		// PlayerPrefs survives Fechar, so the second Montar reads what the quit saved. Time and
		// quadro keep counting.
		Fechar();

		Console.WriteLine("== relaunch with what was saved");
		jogo = Montar();
		Mostrar(jogo);
		Console.WriteLine("-- the player hovers the continue button and clicks");
		jogo.botoes[0].gameObject.SendMessage("OnMouseEnter");
		jogo.botoes[0].gameObject.SendMessage("OnMouseDown");
		Mostrar(jogo);
		Jogar(jogo, 50);
		Fechar();
	}
}
