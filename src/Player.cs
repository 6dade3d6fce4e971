using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Player controller. Static fields carry health, continues and the death/game-over state over
/// scene reloads, because this object is recreated on every load.
/// </summary>
public class Player: MonoBehaviour{
	//guarda a contagem de vida atual do jogador
	private static int vidaAtual=7;
	//contagem de vidas do jogador - esse tipo de metodo faz com que o continue se mantenha quando uma nova cena eh carregada
	public static int cont=3;
	//se a vida do jogador acabar e ele morrer, o nivel eh recarregado
	private static bool morreu;
	//conexao com o jogador
	private Rigidbody2D player;
	
	//caso o jogador zere seus continues, o jogo recarrega a cena de jogo over (game over) -- "fimDeJogo"
	private static bool gameOver;
	//configura os parametros de vida do jogador
	public int vida;
	//verifica se o nivel eh "Level_1" para recarregar a fase de acordo com a vida atual
	public bool primeiraFase;
	//nome da fase que o jogo sera recarregado
	public string reloadFase;
	//configura os parametros de movimento do jogador
	public float velocidade;
	public float forcaDoPulo;
	//direcao que jogador estah olhando
	public int direcao=1;
	//prefab do tiro que o jogador atira
	public GameObject tiro;
	//prefab da explosao que ocorre quando o jogador morre
	public GameObject explosao;
	//configura a posicao que o tiro vai ser instanciado a partir da referencia do jogador
	public GameObject pontoDeTiro;
	//sons que o jogador usa no jogo
	public AudioClip sfx_tiro;
	public AudioClip sfx_pulo;
	//controla o movimento do jogador no eixo X (horizontal)
	private float eixo_x;
	//descreve se o jogador pode pular
	private bool podePular;
	//conexao com o Animator do Unity
	private Animator ani;

	void Start(){
	//se morreu ou eh a primeira fase, o jogador eh curado
		if (morreu == true || primeiraFase == true) {
			vidaAtual = 7;
			morreu = false;
		} 
	//se o gameOver for ativado, o score eh zerado
		if (gameOver == true) {
			ScoreControle.ResetaPontos ();
			cont = 3;
			gameOver = false;
		}
		// vida is the per-scene copy; only enemy shots also lower vidaAtual, so hazard deaths
		// carry over through morreu rather than through vidaAtual.
		vida = vidaAtual;
		player = GetComponent<Rigidbody2D>();
		ani=GetComponent<Animator>();
	}
	
	void Update(){
		//configura a configuracao do movimento no eixo X (horizontal)
		eixo_x = Input.GetAxis("Horizontal");	
		// Horizontal speed is set directly from input each frame, while vertical velocity is left
		// to physics.
		player.velocity = new Vector2 (velocidade*eixo_x,player.velocity.y);
		
		//caso o eixo_x seja negativo, o jogador eh invertido para esquerda
		if(eixo_x <0){
			direcao = -1;
			transform.localScale = new Vector3(-1f,1f,1f);
		}
		
		//caso o eixo_x seja positivo, o jogador eh invertido para direita
		if(eixo_x >0){
			direcao = 1;
			transform.localScale = new Vector3(1f,1f,1f);
		}
		
		//faz a animacao de corrida do jogador
		if(eixo_x != 0){
			ani.SetBool("anda",true);
		}
		else{
			ani.SetBool("anda",false);
		}
		
		//faz o jogador pular caso seja apertado o 'Z'
		if (Input.GetKeyDown(KeyCode.Z)||Input.GetButtonDown("A")||Input.GetButtonDown("Y")){
			//verifica se o jogador pode pular
			if (podePular){
				//cria o som de pulo
				GetComponent<AudioSource>().PlayOneShot (sfx_pulo);
				//previne que o jogador de um salto duplo
				podePular = false;
				ani.SetBool("pula",true);
				//move verticalmente o jogador
				player.velocity = new Vector2 (player.velocity.x,forcaDoPulo);
			}
		}
		//caso o "X" seja apertado, o tiro eh instanciado a partir da referencia positional do jogador mais um offset
		//o som do disparo tambem eh ativado
		if (Input.GetKeyDown (KeyCode.X)||Input.GetButtonDown("X")||Input.GetButtonDown("B")){
			GetComponent<AudioSource>().PlayOneShot (sfx_tiro);
			// The shot reads this player's direcao each physics step until it gets moving.
			Instantiate(tiro, pontoDeTiro.transform.position, Quaternion.identity);
		}
		
		//se A vida do jogador zerar ele perde uma vida
		if(vida <= 0){
			cont--;
			//nisso tbm faz com que os pontos sejam zerados quando o jogador reinicia a fase
			if(cont > 0){
				ScoreControle.ResetaPontos();
			}
			//permite ativar a funcao que salva a vida do jogador caso este morra e o nivel recarregue
			morreu = true;
			//cria a animacao de morte
			Instantiate(explosao,transform.position,Quaternion.identity);
			//o jogador morre
			Destroy(gameObject);
		}
		// se a vida zerar, e o jogador ficar zerado, o nivel se caracteriza como game over, entao a cena do game over eh carregada
		if(cont == 0){
			gameOver = true;
		}
		
		//cria a funcao que caso o jogador aperte o esc, o jogo eh fechado (no android se fecha sozinho, uma vez que a memoria eh sobrecarregada)
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	void OnTriggerEnter2D(Collider2D outro){
		//caso o jogador pise no chao, a animacao de pulo eh cancelada
		if (outro.tag == "chao" || outro.tag == "plataforma"){
			ani.SetBool("pula", false);
 			podePular = true;
		}
		//caso o jogador toque na zona fatal, a fase recarrega
		if(outro.tag == "zonaFatal"){
			vida = 0;
		}
		//caso o jogador tome um tiro inimigo, ele toma dano no topo da barra de vida
		if(outro.tag == "tiroInimigo" && vida>0){
			vida--;
			vidaAtual--;
			ScoreControle.PerdePontos(150);
		}
		//se ele pisar no fogo, ele morre
		if(outro.tag == "fogo"){
			vida = 0;
		}
	}
	
	void OnCollisionEnter2D(Collision2D outro){
		//caso estiver colidindo com a plataforma, torna-se um objeto "filho" da plataforma
		if(outro.gameObject.tag=="plataforma"){
			// Parenting makes the player ride along with the platform's Translate.
			transform.SetParent(outro.transform);
		}
		// se ele encostar no inimigo, ele morre
		if(outro.gameObject.tag == "inimigo"){
			vida = 0;
		}
	}
	
	void OnCollisionExit2D(Collision2D outro){
		//caso estiver colidindo com a plataforma, sai do seu "parent" ou seja, deixa de ser um objeto "filho" da plataforma
		if(outro.gameObject.tag=="plataforma"){
			transform.parent=null;
		}
	}
}
