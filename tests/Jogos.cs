// Um teste por trabalho do jogo: as cenas do exemplo, movidas pelos controles do hospedeiro.
// O estado estático (continues, score) passa de teste a teste, como de cena a cena: cada teste define o seu.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Scenes, objects, score and continues are static, so tests run one at a time and each opens its
/// own scene with Abre; objects kept by DontDestroyOnLoad stay from one test to the next.
/// </summary>
public class Jogos
{
	static Jogos() => Cenas.Registra();

	// abre a cena como o jogo e roda o primeiro quadro
	static void Abre(string cena, int continues = 3, int score = 0)
	{
		Player.cont = continues;
		ScoreControle.score = score;
		Motor.eixo = 0;
		Motor.saiu = false;
		// Carrega clears everything but kept objects and builds the scene, and the one frame after
		// it runs every Start.
		Motor.Carrega(cena);
		Motor.Quadros(1);
	}

	static T Componente<T>(string nome) => Cenas.Acha(nome).GetComponent<T>();
	static string Cena => SceneManager.GetActiveScene().name;
	static bool Existe(string nome) => Motor.objetos.Any(o => o.name == nome);

	static void Aperta(KeyCode tecla)
	{
		Motor.Tecla(tecla);
		Motor.Quadros(1);
	}

	[Fact]
	public void MenuAbreAProximaTela()
	{
		// como ao abrir o jogo: a tela padrão ainda não foi aplicada
		typeof(MenuControle).GetField("telaPadrao", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		Screen.SetResolution(1024, 768, false);
		Abre("Titulo");
		Assert.False(Cursor.visible);
		// With telaPadrao true, the first frame applies 800x600 full screen and hides the cursor.
		Assert.Equal((800, 600, true), (Screen.width, Screen.height, Screen.fullScreen));
		Aperta(KeyCode.Z);
		Assert.Equal("Level_1", Cena);
		// só uma vez
		Screen.SetResolution(640, 480, false);
		Abre("Titulo");
		Assert.Equal(480, Screen.height);
		Motor.Botao("Y");
		Motor.Quadros(1);
		Assert.Equal("Level_1", Cena);
		Abre("FimDeJogo");
		// 1 + 95 frames is 1.92 s, and the scene is still FimDeJogo; 10 more frames reach 2.12 s
		// and the automatic switch to Titulo.
		Motor.Quadros(95);
		Assert.Equal("FimDeJogo", Cena);
		Motor.Quadros(10);
		Assert.Equal("Titulo", Cena);
		Aperta(KeyCode.Escape);
		Assert.True(Motor.saiu);
	}

	[Fact]
	public void UmaMusicaTocaNaFase()
	{
		Abre("Level_1");
		var musica = Assert.Single(Motor.objetos, o => o.GetComponent<MusicaControle>() != null);
		var som = musica.GetComponent<AudioSource>();
		Assert.True(som.isPlaying);
		Abre("FimDeJogo");
		// Loading FimDeJogo stops the same AudioSource, and loading Level_1 again restarts it
		// rather than adding another.
		Assert.False(som.isPlaying);
		Abre("Level_1");
		Assert.Same(musica, Assert.Single(Motor.objetos, o => o.GetComponent<MusicaControle>() != null));
		Assert.True(som.isPlaying);
		Abre("MissaoCompleta");
		Assert.False(som.isPlaying);
	}

	[Fact]
	public void UmFiltroQueF2LigaEDesliga()
	{
		Abre("Titulo");
		var filtro = Assert.Single(Motor.objetos, o => o.GetComponent<Filtro>() != null);
		Abre("Level_1");
		Assert.Same(filtro, Assert.Single(Motor.objetos, o => o.GetComponent<Filtro>() != null));
		var sprite = filtro.GetComponent<SpriteRenderer>();
		Assert.True(sprite.enabled);
		Aperta(KeyCode.F2);
		Assert.False(sprite.enabled);
		Aperta(KeyCode.F2);
		Assert.True(sprite.enabled);
	}

	[Fact]
	public void CameraPixelPerfeita()
	{
		Screen.SetResolution(800, 600, true);
		Abre("Level_1");
		Assert.Equal(18.75f, Camera.main.orthographicSize);
	}

	[Fact]
	public void JogadorAnda()
	{
		Abre("Level_1");
		var jogador = Componente<Player>("jogador");
		var ani = jogador.GetComponent<Animator>();
		Motor.eixo = -1;
		Motor.Quadros(1);
		Assert.Equal(-jogador.velocidade, jogador.GetComponent<Rigidbody2D>().velocity.x);
		// An axis of -1 gives velocity -velocidade, direcao -1, a mirrored localScale.x of -1 and
		// the anda flag.
		Assert.Equal((-1, -1f, true), (jogador.direcao, jogador.transform.localScale.x, ani.GetBool("anda")));
		Motor.eixo = 1;
		Motor.Quadros(1);
		Assert.Equal((1, 1f), (jogador.direcao, jogador.transform.localScale.x));
		Motor.eixo = 0;
		Motor.Quadros(1);
		Assert.False(ani.GetBool("anda"));
	}

	[Fact]
	public void PulaSoDoChaoOuDaPlataforma()
	{
		Abre("Level_1");
		var jogador = Componente<Player>("jogador");
		var corpo = jogador.GetComponent<Rigidbody2D>();
		var ani = jogador.GetComponent<Animator>();
		Cenas.Toca("jogador", "chao");
		Aperta(KeyCode.Z);
		Assert.Equal((jogador.forcaDoPulo, true), (corpo.velocity.y, ani.GetBool("pula")));
		Assert.Equal("pulo", jogador.GetComponent<AudioSource>().ultimoClip.name);
		// no ar não pula de novo
		corpo.velocity = new Vector2(0, 0);
		Motor.Botao("A");
		Motor.Quadros(1);
		Assert.Equal(0f, corpo.velocity.y);
		// pousa na plataforma e pula
		Cenas.Toca("jogador", "plataformaX");
		Assert.False(ani.GetBool("pula"));
		Motor.Botao("Y");
		Motor.Quadros(1);
		Assert.Equal(jogador.forcaDoPulo, corpo.velocity.y);
	}

	[Fact]
	public void AtiraParaOLadoQueOlha()
	{
		Abre("Level_1");
		Aperta(KeyCode.X);
		var tiro = Cenas.Acha("tiro(Clone)");
		Assert.Equal("tiro", Componente<AudioSource>("jogador").ultimoClip.name);
		Assert.Equal(Componente<Player>("jogador").pontoDeTiro.transform.position, tiro.transform.position);
		Motor.Quadros(1);
		// One frame after firing, the player's shot moves right at 9 units/s, unmirrored.
		Assert.Equal((9f, 1f), (tiro.GetComponent<Rigidbody2D>().velocity.x, tiro.transform.localScale.x));
		Cenas.Toca("tiro(Clone)", "bloqueio");
		Motor.Quadros(1);
		Assert.DoesNotContain(tiro, Motor.objetos);
		Assert.True(Existe("explosaoTiro(Clone)"));
		// virado para a esquerda, com o botão B
		Motor.eixo = -1;
		Motor.Botao("B");
		Motor.Quadros(2);
		tiro = Cenas.Acha("tiro(Clone)");
		Assert.Equal((-9f, -1f), (tiro.GetComponent<Rigidbody2D>().velocity.x, tiro.transform.localScale.x));
		tiro.SendMessage("OnBecameInvisible");
		Motor.Quadros(1);
		Assert.DoesNotContain(tiro, Motor.objetos);
	}

	[Fact]
	public void MorreGastaContinueEAcabaNoFimDeJogo()
	{
		Abre("Level_1", continues: 3, score: 500);
		// o fogo mata: um continue a menos, o score zera e fica a explosão
		Cenas.Toca("jogador", "fogo");
		Motor.Quadros(1);
		// The fire costs one continue and zeroes the score of 500; the player object is gone and
		// its explosion takes its place.
		Assert.Equal((2, 0), (Player.cont, ScoreControle.score));
		Assert.False(Existe("jogador"));
		Assert.True(Existe("explosaoJogador(Clone)"));
		Motor.Quadros(55);
		Assert.Equal("Level_1", Cena);
		// tiro inimigo: um ponto de vida e 150 pontos, sem passar de 0
		ScoreControle.score = 100;
		// 101 frames let the enemy fire again; one hit costs one vida, down to 6, and clamps the
		// score of 100 - 150 to 0.
		Motor.Quadros(101);
		Cenas.Toca("jogador", "tiroInimigo(Clone)");
		Motor.Quadros(1);
		Assert.Equal((6, 0), (Componente<Player>("jogador").vida, ScoreControle.score));
		// tocar no inimigo mata; a fase recarrega com a vida cheia
		Cenas.Toca("jogador", "proximaArea");
		// Two frames open Level_2 and the damage carries over, so vida is still 6.
		Motor.Quadros(2);
		Assert.Equal(6, Componente<Player>("jogador").vida);
		Cenas.Colide("OnCollisionEnter2D", "jogador", "chefao");
		Motor.Quadros(56);
		// Dying against the boss costs the second continue and reloads Level_2 with vida back at
		// 7.
		Assert.Equal(("Level_2", 1, 7), (Cena, Player.cont, Componente<Player>("jogador").vida));
		// o último continue: o score fica e abre FimDeJogo
		ScoreControle.score = 800;
		Cenas.Toca("jogador", "zonaFatal");
		Motor.Quadros(56);
		// With cont 1 the kill zone ends the game: cont 0, the score of 800 kept, and FimDeJogo.
		Assert.Equal(("FimDeJogo", 0, 800), (Cena, Player.cont, ScoreControle.score));
		// o próximo jogo começa com 3 continues e score 0
		Motor.Quadros(105);
		Aperta(KeyCode.Z);
		ScoreControle.score = 800;
		Motor.Quadros(1);
		Assert.Equal(("Level_1", 3, 0), (Cena, Player.cont, ScoreControle.score));
		Aperta(KeyCode.Escape);
		Assert.True(Motor.saiu);
	}

	[Fact]
	public void InimigoAtiraEMorre()
	{
		Abre("Level_1", continues: 2);
		var inimigo = Componente<Inimigo>("inimigo");
		Assert.Equal(-1f, inimigo.transform.localScale.x);
		// With delayTiro 2 there is no shot at 96 frames (1.92 s) and one at 106 frames (2.12 s),
		// moving left at -6.
		Motor.Quadros(95);
		Assert.False(Existe("tiroInimigo(Clone)"));
		Motor.Quadros(10);
		var tiro = Cenas.Acha("tiroInimigo(Clone)");
		Assert.Equal("tiroInimigo", inimigo.GetComponent<AudioSource>().ultimoClip.name);
		Assert.Equal((-6f, -1f), (tiro.GetComponent<Rigidbody2D>().velocity.x, tiro.transform.localScale.x));
		Cenas.Toca("tiroInimigo(Clone)", "plataformaY");
		Motor.Quadros(1);
		Assert.DoesNotContain(tiro, Motor.objetos);
		Assert.True(Existe("explosaoTiroInimigo(Clone)"));
		// o próximo, delayTiro depois, sai da vista
		Motor.Quadros(100);
		tiro = Cenas.Acha("tiroInimigo(Clone)");
		tiro.SendMessage("OnBecameInvisible");
		Motor.Quadros(1);
		Assert.DoesNotContain(tiro, Motor.objetos);
		// três tiros do jogador
		int vida = Componente<Player>("jogador").vida;
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Existe("inimigo"));
			Aperta(KeyCode.X);
			Cenas.Toca("tiro(Clone)", "inimigo");
			Motor.Quadros(1);
		}
		// The expected score is checked as written; for example, with vida 7 it comes to 500 + 100
		// + 140 = 740.
		Assert.Equal(500 + 50 * 2 + 20 * vida, ScoreControle.score);
		Assert.False(Existe("inimigo"));
		Assert.True(Existe("explosaoInimigo(Clone)"));
	}

	[Fact]
	public void PlataformasVaoEVoltamELevamOJogador()
	{
		Abre("Level_1");
		var x = Cenas.Acha("plataformaX").transform;
		var y = Cenas.Acha("plataformaY").transform;
		float minX = 0, maxX = 0, minY = 0, maxY = 0;
		// 300 frames is 6 s; positions advance in steps of 0.04 and 0.02 units a frame, so the
		// extremes are compared rounded to one decimal.
		for (int i = 0; i < 300; i++)
		{
			Motor.Quadros(1);
			(minX, maxX) = (Math.Min(minX, x.position.x), Math.Max(maxX, x.position.x));
			(minY, maxY) = (Math.Min(minY, y.position.y), Math.Max(maxY, y.position.y));
		}
		Assert.Equal((-2f, 2f, -1f, 1f), (MathF.Round(minX, 1), MathF.Round(maxX, 1), MathF.Round(minY, 1), MathF.Round(maxY, 1)));
		// o jogador que pousa anda com ela até sair
		var jogador = Cenas.Acha("jogador").transform;
		Cenas.Colide("OnCollisionEnter2D", "jogador", "plataformaX");
		float distancia = jogador.position.x - x.position.x, antes = x.position.x;
		Motor.Quadros(20);
		Assert.NotEqual(antes, x.position.x);
		// While touching, the gap to the platform stays the same to three decimals even though the
		// platform has moved.
		Assert.Equal(distancia, jogador.position.x - x.position.x, 3);
		Cenas.Colide("OnCollisionExit2D", "jogador", "plataformaX");
		antes = jogador.position.x;
		Motor.Quadros(20);
		Assert.Equal(antes, jogador.position.x, 3);
	}

	[Fact]
	public void PlataformaCaiTresSegundosDepois()
	{
		Abre("Level_1");
		Cenas.Colide("OnCollisionEnter2D", "jogador", "plataformaCai");
		Assert.True(Componente<Animator>("plataformaCai").GetBool("vaiExplodir"));
		// The collision came at 0.02 s; at 2.92 s the platform is still there, and at 3.12 s it is
		// gone.
		Motor.Quadros(145);
		Assert.True(Existe("plataformaCai"));
		Motor.Quadros(10);
		Assert.False(Existe("plataformaCai"));
		Assert.True(Existe("explosaoPlataforma(Clone)"));
	}

	[Fact]
	public void ChefaoAndaPulaAtiraEApanha()
	{
		Abre("Level_2", score: 0);
		var chefao = Componente<Chefao>("chefao");
		var (ani, som, corpo) = (chefao.GetComponent<Animator>(), chefao.GetComponent<AudioSource>(), chefao.GetComponent<Rigidbody2D>());
		Assert.Equal((true, -1f), (ani.GetBool("anda"), chefao.transform.localScale.x));
		// pula 1 s depois de pousar no chão
		Cenas.Toca("chefao", "chao");
		// There is no jump 0.9 s after landing and a jump with its sound by 1.1 s: about one
		// second on the ground.
		Motor.Quadros(45);
		Assert.Equal(0f, corpo.velocity.y);
		Motor.Quadros(10);
		Assert.Equal((chefao.forcaDoPulo, true, "puloChefao"), (corpo.velocity.y, ani.GetBool("pula"), som.ultimoClip.name));
		// vira em min_x e atira para o lado em que olha
		Motor.Quadros(60);
		Assert.Equal(1f, chefao.transform.localScale.x);
		// Starting at x 0 and walking left at 2 units/s, the boss reaches min_x -4 near 2 s and
		// turns, and the range allows for the way it has come back by 2.32 s.
		Assert.InRange(chefao.transform.position.x, -4.1f, -3f);
		// At 156 frames (3.12 s), delayTiro 3 has passed; facing right, the boss fires tiroChefaoD
		// at +6.
		Motor.Quadros(40);
		var tiro = Cenas.Acha("tiroChefaoD(Clone)");
		Assert.Equal("tiroChefao", som.ultimoClip.name);
		Assert.Equal((6f, 1f), (tiro.GetComponent<Rigidbody2D>().velocity.x, tiro.transform.localScale.x));
		// cada tiro do jogador: uma vida e 150 pontos, depois 1 s sem dano
		for (int vida = 2; vida >= 0; vida--)
		{
			Aperta(KeyCode.X);
			Cenas.Toca("tiro(Clone)", "chefao");
			// Two touches in the same frame cost only one vida; 51 frames (1.02 s) let the
			// protection run out before the next shot.
			Cenas.Toca("tiro(Clone)", "chefao");
			Assert.Equal((vida, 150 * (3 - vida)), (chefao.vida, ScoreControle.score));
			if (vida > 0) Motor.Quadros(51);
		}
		// The side is read before the last frame, and it picks the D or E defeat effect.
		var lado = chefao.transform.localScale.x > 0 ? "D" : "E";
		Motor.Quadros(1);
		Assert.False(Existe("chefao"));
		Assert.True(Existe("chefaoDerrotado" + lado + "(Clone)"));
	}

	[Fact]
	public void ChefaoDerrotadoPagaEVence()
	{
		Abre("Level_2", continues: 2, score: 0);
		var chefao = Componente<Chefao>("chefao");
		int vida = Componente<Player>("jogador").vida;
		chefao.vida = 1;
		Aperta(KeyCode.X);
		Cenas.Toca("tiro(Clone)", "chefao");
		Motor.Quadros(1);
		Assert.True(Componente<ScoreControle>("score").venceuJogo);
		Motor.Quadros(95);
		Assert.Equal(150, ScoreControle.score);
		Motor.Quadros(10);
		// The score is still 150 at 98 frames (1.96 s); by 2.16 s the win pays 5000 per continue
		// and per vida, so with vida 7 it is 150 + 45000.
		Assert.Equal(150 + 5000 * (2 + vida), ScoreControle.score);
		Assert.True(Existe("explosaoChefao(Clone)"));
		Motor.Quadros(185);
		Assert.Equal("Level_2", Cena);
		Motor.Quadros(15);
		// About 6 s after opening Level_2 the game is won: the scene is MissaoCompleta, and
		// continues reset to 3.
		Assert.Equal(("MissaoCompleta", 3), (Cena, Player.cont));
	}

	[Fact]
	public void RecordeNoFimDeJogoOuNaVitoria()
	{
		Abre("Titulo");
		// Whatever record earlier tests left is read from the hiScore text and built on.
		int recorde = int.Parse(Componente<Text>("hiScore").text);
		Abre("Level_1", score: recorde - 1);
		var texto = Componente<Text>("score");
		Assert.Equal(((recorde - 1).ToString(), Color.white), (texto.text, texto.color));
		ScoreControle.score = recorde;
		Motor.Quadros(1);
		Assert.Equal(Color.yellow, texto.color);
		// vencer guarda o score maior
		ScoreControle.score = recorde + 10;
		Componente<ScoreControle>("score").venceuJogo = true;
		Motor.Quadros(1);
		Abre("Titulo");
		Assert.Equal((recorde + 10).ToString(), Componente<Text>("hiScore").text);
		// sem continues também; o texto do recorde zera o score
		Abre("Titulo", continues: 0, score: recorde + 20);
		// With no continues the record is saved as well; the hiScore text in Titulo shows it, and
		// the score is zeroed.
		Assert.Equal(((recorde + 20).ToString(), 0), (Componente<Text>("hiScore").text, ScoreControle.score));
	}

	[Fact]
	public void HudMostraVidaChefaoEContinues()
	{
		Abre("Level_2", continues: 2);
		var jogador = Componente<Player>("jogador");
		// Texts and images follow the values: the vida sprite is named after the player's vida,
		// and chefao3 stands for a boss at full vida.
		Assert.Equal(("2", "vida" + jogador.vida, "chefao3"), (Componente<Text>("continues").text, Componente<Image>("barraVida").sprite.name, Componente<Image>("barraChefao").sprite.name));
		jogador.vida = 4;
		Componente<Chefao>("chefao").vida = 1;
		Player.cont = 1;
		Motor.Quadros(1);
		Assert.Equal(("1", "vida4", "chefao1"), (Componente<Text>("continues").text, Componente<Image>("barraVida").sprite.name, Componente<Image>("barraChefao").sprite.name));
	}

	[Fact]
	public void ProximaAreaAbreAFase2()
	{
		Abre("Level_1");
		Cenas.Toca("jogador", "proximaArea");
		Motor.Quadros(1);
		Assert.Equal("Level_2", Cena);
	}

	[Fact]
	public void ExplosaoTocaESome()
	{
		Abre("Level_1");
		Aperta(KeyCode.X);
		Cenas.Toca("tiro(Clone)", "bloqueio");
		Motor.Quadros(1);
		var explosao = Cenas.Acha("explosaoTiro(Clone)");
		Assert.Equal("explosao", explosao.GetComponent<AudioSource>().ultimoClip.name);
		// With a delay of 0.3 s, the explosion is still there after 0.2 s and gone after 0.4 s.
		Motor.Quadros(10);
		Assert.Contains(explosao, Motor.objetos);
		Motor.Quadros(10);
		Assert.DoesNotContain(explosao, Motor.objetos);
	}
}
