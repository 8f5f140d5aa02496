// Stand-in for Unity's UnityEngine.SceneManagement and UnityEngine.UI: not Unity, see UnityEngine.cs.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Motor.pendiente = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string texto = "";
        public string text
        {
            get => texto;
            set { if (texto != value) Console.WriteLine($"{gameObject.name}: {value}"); texto = value; }
        }
    }

    public class Image : Component
    {
        Sprite imagen;
        public Color color;
        public Sprite sprite
        {
            get => imagen;
            // A null sprite throws here when one is already set; Unity's Image accepts null.
            set { if (imagen != value) Console.WriteLine($"{gameObject.name}: {value.name}"); imagen = value; }
        }
    }
}
