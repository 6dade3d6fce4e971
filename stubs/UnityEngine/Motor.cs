// Stand-in da Unity (não é a Unity): roda os scripts quadro a quadro como ela.
// Motor são os controles do hospedeiro, próprios do stand-in: cenas, quadros, teclas, eixo, prefabs, saída.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Motor
	{
		// construtor de cada cena, pelo nome
		public static readonly Dictionary<string, Action> cenas = new Dictionary<string, Action>();
		// eixo Horizontal segurado
		public static float eixo;
		// Application.Quit foi chamado
		public static bool saiu;
		public static IReadOnlyList<GameObject> objetos => vivos;

		internal static string cena = "", cenaPedida;
		internal static int quadro;
		internal static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		internal static readonly HashSet<string> botoes = new HashSet<string>();
		static readonly List<GameObject> vivos = new List<GameObject>();
		static readonly HashSet<GameObject> mantidos = new HashSet<GameObject>();
		static readonly Dictionary<GameObject, float> destruir = new Dictionary<GameObject, float>();
		static readonly List<Rotina> rotinas = new List<Rotina>();

		class Rotina { public MonoBehaviour dono; public IEnumerator passos; public float acorda; }

		// tecla ou botão apertado durante o próximo quadro
		public static void Tecla(KeyCode tecla) => teclas.Add(tecla);
		public static void Botao(string botao) => botoes.Add(botao);

		// tira um objeto da cena: um prefab, que só serve para Instantiate
		public static void Prefab(GameObject objeto) => vivos.Remove(objeto);

		// carrega a cena agora, como no fim de um quadro: fica só o que DontDestroyOnLoad guardou
		public static void Carrega(string nome)
		{
			cenaPedida = null;
			foreach (var o in vivos.Where(o => !mantidos.Contains(o)).ToList()) Remove(o);
			cena = nome;
			cenas[nome]();
		}

		// roda quadros de 0,02 s, na ordem da Unity
		public static void Quadros(int n)
		{
			for (int i = 0; i < n && !saiu; i++)
			{
				quadro++;
				// quem nasce durante o quadro começa no próximo
				var scripts = Scripts();
				foreach (var s in scripts) Envia(s, "Start");
				foreach (var s in scripts) Envia(s, "FixedUpdate");
				foreach (var o in vivos)
					if (o.GetComponent<Rigidbody2D>() is Rigidbody2D corpo) corpo.position += corpo.velocity * Time.deltaTime;
				foreach (var s in scripts) Envia(s, "Update");
				foreach (var r in rotinas.Where(r => r.acorda <= Time.time + 0.001f).ToList()) Avanca(r);
				teclas.Clear();
				botoes.Clear();
				foreach (var o in destruir.Where(d => d.Value <= Time.time + 0.001f).Select(d => d.Key).ToList()) Remove(o);
				if (cenaPedida != null) Carrega(cenaPedida);
			}
		}

		static List<MonoBehaviour> Scripts() => vivos.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

		// uma mensagem a um script, por nome, mesmo a métodos privados; Start vem antes da primeira
		internal static void Envia(MonoBehaviour script, string mensagem, object valor = null)
		{
			if (!script.iniciado)
			{
				script.iniciado = true;
				Invoca(script, "Start", null);
			}
			if (mensagem != "Start") Invoca(script, mensagem, valor);
		}

		static void Invoca(MonoBehaviour script, string mensagem, object valor)
		{
			var metodo = script.GetType().GetMethod(mensagem, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				metodo?.Invoke(script, metodo.GetParameters().Length == 0 ? null : new[] { valor });
			}
			catch (TargetInvocationException e)
			{
				// como o console da Unity: o erro é mostrado e o jogo segue
				Console.Error.WriteLine(script.GetType().Name + "." + mensagem + ": " + e.InnerException);
			}
		}

		internal static void Registra(GameObject objeto) => vivos.Add(objeto);

		internal static void Mantem(GameObject objeto) => mantidos.Add(objeto);

		// Destroy: o pedido mais cedo vale
		internal static void Destroi(GameObject objeto, float segundos)
		{
			float quando = Time.time + segundos;
			if (!destruir.TryGetValue(objeto, out var antes) || quando < antes) destruir[objeto] = quando;
		}

		static void Remove(GameObject objeto)
		{
			vivos.Remove(objeto);
			mantidos.Remove(objeto);
			destruir.Remove(objeto);
			rotinas.RemoveAll(r => r.dono.gameObject == objeto);
			foreach (var filho in vivos.Where(f => f.transform.parent?.gameObject == objeto).ToList()) Remove(filho);
		}

		internal static void Comeca(MonoBehaviour dono, IEnumerator passos)
		{
			var r = new Rotina { dono = dono, passos = passos };
			rotinas.Add(r);
			Avanca(r);
		}

		// segue a rotina até o próximo yield: WaitForSeconds espera o tempo, o resto um quadro
		static void Avanca(Rotina r)
		{
			bool segue;
			try
			{
				segue = r.passos.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(r.dono.GetType().Name + ": " + e);
				segue = false;
			}
			if (!segue) rotinas.Remove(r);
			else r.acorda = Time.time + ((r.passos.Current as WaitForSeconds)?.segundos ?? 0.01f);
		}
	}
}
