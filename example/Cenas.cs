// As cenas do jogo em código: o papel dos arquivos de cena na Unity.
// Arte e som são marcadores vazios: sprites e clipes com nome, sem dados.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Cenas
{
	/// <summary>
	/// Fills the table Motor.Carrega looks scene names up in, so it must run before the first load;
	/// a name not put here makes the dictionary throw KeyNotFoundException.
	/// </summary>
	public static void Registra()
	{
		Motor.cenas["Titulo"] = Titulo;
		Motor.cenas["Level_1"] = Level_1;
		Motor.cenas["Level_2"] = Level_2;
		Motor.cenas["FimDeJogo"] = FimDeJogo;
		Motor.cenas["MissaoCompleta"] = MissaoCompleta;
	}

	static void Titulo()
	{
		// o menu primeiro: a tela fica 800x600 antes de a camera se ajustar
		Menu("Level_1", false);
		Camara();
		FiltroEMusica();
		Recorde();
	}

	static void Level_1()
	{
		Camara();
		FiltroEMusica();
		Jogador(true, "Level_1");
		Objeto("chao", "chao", 0, -3);
		var inimigo = Objeto("inimigo", "inimigo", 6, -2).AddComponent<Inimigo>();
		inimigo.vida = 3;
		inimigo.direcao = -1;
		inimigo.delayTiro = 2;
		inimigo.tiro = NovoTiroInimigo("tiroInimigo", true);
		inimigo.explosao = NovaExplosao("explosaoInimigo", 1);
		// The shot point is one unit left of the enemy, the side it faces with direcao -1; the
		// test expects its localScale.x to be -1.
		inimigo.pontoDeTiro = Ponto(inimigo.gameObject, -1);
		inimigo.sfx_tiro = Som("tiroInimigo");
		// These platforms take private fields, which Define sets by name, so the boxed values must
		// be floats; the test sees x sweep from -2 to 2 and y from -1 to 1.
		Define(Objeto("plataformaX", "plataforma", 0, 0).AddComponent<Plataforma_X>(), ("velocidade", 2f), ("min_x", -2f), ("max_x", 2f));
		Define(Objeto("plataformaY", "plataforma", 4, 0).AddComponent<Plataforma_Y>(), ("velocidade", 1f), ("min_y", -1f), ("max_y", 1f));
		Objeto("plataformaCai", "chao", -4, -1).AddComponent<PlataformaCai>().explosao = NovaExplosao("explosaoPlataforma", 1);
		Objeto("fogo", "fogo", 2, -3);
		Zona("Level_1");
		Objeto("bloqueio", "bloqueio", 9, 0);
		Objeto("proximaArea", "Untagged", 10, -2).AddComponent<ProximaArea>().proximaFase = "Level_2";
		Hud();
	}

	static void Level_2()
	{
		Camara();
		// Level_2 builds no filter or music: the tests expect the single instance made in Titulo
		// or Level_1 to carry over.
		Jogador(false, "Level_2");
		Objeto("chao", "chao", 0, -3);
		var chefao = Objeto("chefao", "inimigo", 0, -2).AddComponent<Chefao>();
		chefao.vida = 3;
		chefao.velocidade = 2;
		chefao.min_x = -4;
		chefao.max_x = 4;
		chefao.delayTiro = 3;
		chefao.forcaDoPulo = 6;
		// tiro1 e o efeito D são os do chefao que anda para a direita
		chefao.tiro1 = NovoTiroInimigo("tiroChefaoD", false);
		chefao.tiro2 = NovoTiroInimigo("tiroChefaoE", true);
		chefao.pontoDeTiro = Ponto(chefao.gameObject, 0);
		chefao.chefaoDerrotadoD = Derrotado("chefaoDerrotadoD");
		chefao.chefaoDerrotadoE = Derrotado("chefaoDerrotadoE");
		chefao.sfx_tiro = Som("tiroChefao");
		chefao.sfx_pulo = Som("puloChefao");
		new GameObject("verificaLuta").AddComponent<VerificaLuta>();
		Zona("Level_2");
		Hud();
		var barra = new GameObject("barraChefao").AddComponent<HudChefao>();
		// The sprites run from chefao0 to chefao3, and the test expects the image named after the
		// boss's vida: chefao3 at 3, chefao1 at 1.
		barra.hpChefao = Sprites("chefao", 4);
		barra.hpChefaoUI = barra.gameObject.AddComponent<Image>();
	}

	/// <summary>
	/// With trocaAuto the tests see Titulo replace this scene about 2 s after loading: it is still
	/// FimDeJogo at 96 frames (1.92 s) and Titulo at 106 (2.12 s).
	/// </summary>
	static void FimDeJogo() => Menu("Titulo", true);

	static void MissaoCompleta()
	{
		Recorde();
		Menu("Titulo", false);
	}

	static void Menu(string proximaTela, bool trocaAuto)
	{
		var menu = new GameObject("menu").AddComponent<MenuControle>();
		menu.proximaTela = proximaTela;
		menu.trocaAuto = trocaAuto;
	}

	static void Camara()
	{
		var camera = new GameObject("camera");
		camera.AddComponent<Camera>();
		// At 800x600 the test expects orthographicSize 18.75, that is 600 / (2 × 16).
		camera.AddComponent<PixelPerfeito>().pixelPorUnidade = 16;
	}

	static void FiltroEMusica()
	{
		Objeto("filtro").AddComponent<Filtro>();
		var musica = Objeto("musica");
		musica.GetComponent<AudioSource>().clip = Som("musica");
		musica.AddComponent<MusicaControle>();
	}

	/// <summary>
	/// The score component again, with maxScore set, on a text named hiScore that the tests read as
	/// the record.
	/// </summary>
	static void Recorde() => Texto("hiScore").AddComponent<ScoreControle>().maxScore = true;

	static void Jogador(bool primeiraFase, string fase)
	{
		var jogador = Objeto("jogador", "jogador", -8, -2).AddComponent<Player>();
		jogador.primeiraFase = primeiraFase;
		jogador.reloadFase = fase;
		jogador.velocidade = 5;
		jogador.forcaDoPulo = 8;
		jogador.tiro = Prefab("tiro", "tiroJogador");
		// Tiro goes on the prefab, so each Instantiate copies it and its explosion reference into
		// the new shot.
		jogador.tiro.AddComponent<Tiro>().explosao = NovaExplosao("explosaoTiro", 0.3f);
		jogador.explosao = NovaExplosao("explosaoJogador", 1);
		jogador.pontoDeTiro = Ponto(jogador.gameObject, 1);
		jogador.sfx_tiro = Som("tiro");
		jogador.sfx_pulo = Som("pulo");
	}

	static void Zona(string fase) => Objeto("zonaFatal", "zonaFatal", 0, -10).AddComponent<ZonaFatal>().reloadFase = fase;

	// score, continues e barra de vida
	static void Hud()
	{
		Texto("score").AddComponent<ScoreControle>();
		Texto("continues").AddComponent<HudContinue>();
		var barra = new GameObject("barraVida").AddComponent<HudVida>();
		// The sprites run from vida0 to vida7, and the test expects the image named vida plus the
		// player's current vida.
		barra.hpJogador = Sprites("vida", 8);
		barra.hpJogadorUI = barra.gameObject.AddComponent<Image>();
	}

	static GameObject NovoTiroInimigo(string nome, bool esquerda)
	{
		// Each call builds its own prefab and its own explosion prefab. A speed of 6 shows up in
		// the tests as velocity -6 for a left shot and 6 for a right one.
		var tiro = Prefab(nome, "tiroInimigo").AddComponent<TiroInimigo>();
		tiro.esquerda = esquerda;
		tiro.velocidade = 6;
		tiro.explosao = NovaExplosao("explosaoTiroInimigo", 0.3f);
		return tiro.gameObject;
	}

	static GameObject NovaExplosao(string nome, float delay)
	{
		var explosao = Prefab(nome).AddComponent<Explosao>();
		// With a delay of 0.3, the test finds the effect after 10 frames (0.2 s) and finds it gone
		// after 20 (0.4 s).
		explosao.delay = delay;
		explosao.sfx_morte = Som("explosao");
		return explosao.gameObject;
	}

	static GameObject Derrotado(string nome)
	{
		var derrotado = Prefab(nome).AddComponent<ChefaoDerrotado>();
		derrotado.explosao = NovaExplosao("explosaoChefao", 1);
		return derrotado.gameObject;
	}

	// objeto com colisor, corpo, animador, som e sprite, como os do jogo
	static GameObject Objeto(string nome, string tag = "Untagged", float x = 0, float y = 0)
	{
		// Every object gets all five components, so a script that calls GetComponent for any of
		// them never gets null.
		var objeto = new GameObject(nome) { tag = tag };
		objeto.transform.position = new Vector3(x, y, 0);
		objeto.AddComponent<Collider2D>();
		objeto.AddComponent<Rigidbody2D>();
		objeto.AddComponent<Animator>();
		objeto.AddComponent<AudioSource>();
		objeto.AddComponent<SpriteRenderer>();
		return objeto;
	}

	static GameObject Prefab(string nome, string tag = "Untagged")
	{
		// The GameObject constructor puts the object in the scene and Motor.Prefab takes it out
		// again, so it gets no Start or Update, Acha cannot find it, and scene loads do not remove
		// it.
		var prefab = Objeto(nome, tag);
		Motor.Prefab(prefab);
		return prefab;
	}

	static GameObject Texto(string nome)
	{
		var texto = new GameObject(nome);
		texto.AddComponent<Text>();
		return texto;
	}

	// ponto de tiro: um filho deslocado em x
	static GameObject Ponto(GameObject dono, float x)
	{
		var ponto = new GameObject("pontoDeTiro");
		// The position is set before SetParent, which keeps the world position, so the child
		// stores the x offset and follows its owner.
		ponto.transform.position = dono.transform.position + new Vector3(x, 0, 0);
		ponto.transform.SetParent(dono.transform);
		return ponto;
	}

	static AudioClip Som(string nome) => new AudioClip { name = nome };

	static Sprite[] Sprites(string nome, int quantos) => Enumerable.Range(0, quantos).Select(i => new Sprite { name = nome + i }).ToArray();

	// campos privados [SerializeField], como o inspetor os define
	static void Define(Component script, params (string campo, object valor)[] campos)
	{
		// Only non-public instance fields are searched; a wrong name or a public field gives a
		// null FieldInfo and then a NullReferenceException.
		foreach (var (campo, valor) in campos) script.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, valor);
	}

	// o hospedeiro: acha objetos e manda os contatos, como a física da Unity
	public static GameObject Acha(string nome) => Motor.objetos.FirstOrDefault(o => o.name == nome) ?? throw new ArgumentException("objeto desconhecido: " + nome);

	public static void Toca(string a, string b)
	{
		// Acha throws for names not in the scene, prefabs included; among several clones of one
		// prefab, the first one created is used.
		GameObject x = Acha(a), y = Acha(b);
		x.SendMessage("OnTriggerEnter2D", y.GetComponent<Collider2D>());
		y.SendMessage("OnTriggerEnter2D", x.GetComponent<Collider2D>());
	}

	// mensagem: OnCollisionEnter2D ou OnCollisionExit2D
	public static void Colide(string mensagem, string a, string b)
	{
		GameObject x = Acha(a), y = Acha(b);
		x.SendMessage(mensagem, new Collision2D(y));
		y.SendMessage(mensagem, new Collision2D(x));
	}
}
