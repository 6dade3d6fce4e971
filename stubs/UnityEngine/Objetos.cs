// Stand-in da Unity (não é a Unity): objetos, componentes e scripts, só com o que src/ usa.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// copia o original (tag e uma cópia de cada componente) nessa posição
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copia = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copia.transform.position = position;
			copia.transform.localScale = original.transform.localScale;
			// Only the object's own components are copied, not its children, unlike Unity, which
			// clones the whole hierarchy.
			foreach (var c in original.componentes.Where(c => !(c is Transform))) copia.Adiciona(c.Copia());
			return copia;
		}

		public static void Destroy(GameObject obj, float t = 0f) => Motor.Destroi(obj, t);

		public static T FindObjectOfType<T>() where T : Object => Motor.objetos.SelectMany(o => o.componentes).OfType<T>().FirstOrDefault();

		public static void DontDestroyOnLoad(Object target) => Motor.Mantem(target as GameObject ?? ((Component)target).gameObject);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> componentes = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Adiciona(new Transform());
			Motor.Registra(this);
		}

		internal T Adiciona<T>(T componente) where T : Component
		{
			componente.gameObject = this;
			componentes.Add(componente);
			return componente;
		}

		public T AddComponent<T>() where T : Component, new() => Adiciona(new T());
		public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var s in GetComponents<MonoBehaviour>()) Motor.Envia(s, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal virtual Component Copia() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		internal bool iniciado;

		public void StartCoroutine(IEnumerator routine) => Motor.Comeca(this, routine);

		internal override Component Copia()
		{
			var c = (MonoBehaviour)base.Copia();
			c.iniciado = false;
			return c;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float seconds) => segundos = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Transform : Component
	{
		Vector3 local;
		Transform pai;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		// um filho guarda a distância do pai e anda com ele
		public Vector3 position
		{
			// A child's position is the parent's plus an offset, ignoring the parent's rotation
			// and scale, which Unity applies.
			get => pai == null ? local : pai.position + local;
			set => local = pai == null ? value : value - pai.position;
		}

		public Transform parent
		{
			get => pai;
			set
			{
				var p = position;
				pai = value;
				position = p;
			}
		}

		public void SetParent(Transform p) => parent = p;
		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
	}

	// sem gravidade nem colisões: a cada passo da física anda o que a velocidade manda
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public Vector2 position
		{
			get => transform.position;
			set => transform.position = new Vector3(value.x, value.y, transform.position.z);
		}
	}

	public class Collider2D : Component { }

	public class Collision2D
	{
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		// o hospedeiro cria o contato com o outro objeto, como a física da Unity
		public Collision2D(GameObject outro) => gameObject = outro;
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> valores = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => valores[name] = value;
		public bool GetBool(string name) => valores.TryGetValue(name, out var v) && v;

		internal override Component Copia()
		{
			var c = (Animator)base.Copia();
			c.valores = new Dictionary<string, bool>(valores);
			return c;
		}
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	// guarda o último clipe tocado, no lugar do som
	public class AudioSource : Component
	{
		public AudioClip clip;
		public AudioClip ultimoClip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			ultimoClip = clip;
		}

		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => ultimoClip = clip;
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
		/// <summary>
		/// This returns the first Camera of any tag, unlike Unity, which returns the enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => FindObjectOfType<Camera>();
	}
}
