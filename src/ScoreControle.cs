using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score text and high score; every instance shares the static score values.
/// </summary>
public class ScoreControle: MonoBehaviour{
	
	public static int score;
	/// <summary>
	/// High score exists only in memory and starts from this fixed value every launch.
	/// </summary>
	private static int hi_score = 5530;
	private Text text;
	//caso o nivel acabe de acordo com que eh ditado pelo jogo, a pontuacao do nivel eh salvada
	public bool venceuJogo;
	//descreve se o score mostado eh o maximo ja obtido pelo jogador
	public bool maxScore;

	void Start(){
		text = GetComponent<Text>();
	}
	
	void Update(){
		//caso o continue seja zerado ou se o jogador venceu o jogo, o recorde eh salvo
		if (Player.cont == 0 || venceuJogo){
			if (score>=hi_score){
				hi_score = score;
			}
		}
		//faz o score parar em 0
		if (score < 0){
			score = 0;
		}
		//caso "maxCore" seja falso significa que o score que sera mostrado eh o da fase em que o jogador estah
		if (maxScore == false){
			//caso seja maior que o maxScore, o score aumenta a cor
			if (score >= hi_score){
				text.color = Color.yellow;
			}
			else{
				text.color = Color.white;
			}
			text.text = "" + score;
		}
		//caso seJa, o maior score eh mostrado
		else{
			text.text = "" + hi_score;
			// The high-score display clears the running score.
			score = 0;
		}
	}
	//configura o aumento/diminuicao do score durante o jogo
	public static void AdicionaPontos(int pontos){
		score += pontos;
	}
	
	public static void PerdePontos(int pontos){
		score -= pontos;
	}
	
	public static void ResetaPontos(){
		score = 0;
	}
}
