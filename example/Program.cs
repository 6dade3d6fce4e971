// Faz o papel da Unity: carrega Titulo e joga com comandos digitados, um por linha (veja README.md).
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Invariant culture makes float.Parse read "0.5" and makes the state lines print numbers with a
// dot on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Cenas.Registra();
Motor.Carrega("Titulo");
// The set starts empty, so the first state line lists every object with +.
var antes = new HashSet<GameObject>();
Estado();
string linha;
while (!Motor.saiu && (linha = Console.ReadLine()) != null)
{
	var p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Blank lines and lines starting with # are skipped without printing a state line.
	if (p.Length == 0 || p[0].StartsWith('#')) continue;
	try
	{
		// A bad command, a missing argument, a number that won't parse or an unknown object only
		// prints erro:, and the loop goes on.
		Comando(p);
	}
	catch (Exception e)
	{
		Console.WriteLine("erro: " + e.Message);
	}
	Estado();
}
if (Motor.saiu) Console.WriteLine("o jogo saiu (Application.Quit)");

void Comando(string[] p)
{
	switch (p[0])
	{
		case "frames": Motor.Quadros(int.Parse(p[1])); break;
		case "key": Motor.Tecla(Enum.Parse<KeyCode>(p[1])); break;
		case "button": Motor.Botao(p[1]); break;
		// The axis stays until the next axis command, while a key or button lasts only one frame.
		case "axis": Motor.eixo = float.Parse(p[1]); break;
		case "touch": Cenas.Toca(p[1], p[2]); break;
		case "hit": Cenas.Colide("OnCollisionEnter2D", p[1], p[2]); break;
		case "leave": Cenas.Colide("OnCollisionExit2D", p[1], p[2]); break;
		case "hide": Cenas.Acha(p[1]).SendMessage("OnBecameInvisible"); break;
		case "show": Mostra(Cenas.Acha(p[1])); break;
		default: throw new ArgumentException("comando desconhecido: " + p[0]);
	}
}

// tempo, cena, tela, cursor, textos e imagens, e o que apareceu (+) e sumiu (-)
void Estado()
{
	var agora = Motor.objetos.ToHashSet();
	var linha = $"t={Time.time:F2} cena={SceneManager.GetActiveScene().name} tela={Screen.width}x{Screen.height}{(Screen.fullScreen ? " cheia" : "")} cursor={Cursor.visible}";
	foreach (var o in Motor.objetos)
	{
		if (o.GetComponent<Text>() is Text t) linha += $" {o.name}=\"{t.text}\" {t.color}";
		if (o.GetComponent<Image>() is Image i) linha += $" {o.name}={i.sprite?.name}";
	}
	// The sets compare GameObject references, so a reloaded scene shows each rebuilt object twice,
	// as +name and -name.
	linha += string.Concat(agora.Except(antes).Select(o => " +" + o.name)) + string.Concat(antes.Except(agora).Select(o => " -" + o.name));
	Console.WriteLine(linha);
	antes = agora;
}

void Mostra(GameObject o)
{
	var linha = $"{o.name} pos={o.transform.position} escala={o.transform.localScale} pai={o.transform.parent?.gameObject.name}";
	if (o.GetComponent<Rigidbody2D>() is Rigidbody2D corpo) linha += $" vel={corpo.velocity}";
	if (o.GetComponent<Animator>() is Animator ani) linha += " anim={" + string.Join(" ", ani.valores.Select(v => v.Key + "=" + v.Value)) + "}";
	if (o.GetComponent<AudioSource>() is AudioSource som) linha += $" som={som.isPlaying}/{som.ultimoClip?.name}";
	if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) linha += $" sprite={sprite.enabled}";
	linha += $" camera={Camera.main?.orthographicSize}";
	foreach (var s in o.GetComponents<MonoBehaviour>())
	{
		// DeclaredOnly means only public fields of the script's own class are printed, not
		// inherited ones.
		var campos = s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
		linha += $" {s.GetType().Name}{{" + string.Join(" ", campos.Select(c => c.Name + "=" + Valor(c.GetValue(s)))) + "}";
	}
	Console.WriteLine(linha);
}

// objetos pelo nome, listas pelo tamanho
object Valor(object v) => v is UnityEngine.Object u ? u.name : v is Array a ? a.Length + " itens" : v;
