// Stand-in da Unity (não é a Unity): UnityEngine.UI e UnityEngine.SceneManagement, só com o que src/ usa.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	// a cena pedida é carregada no fim do quadro
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Motor.cenaPedida = sceneName;
		public static Scene GetActiveScene() => new Scene { name = Motor.cena };
	}
}
