// Hace la parte de Unity: arma las escenas, corre los cuadros y pasa al juego las teclas y los clics escritos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Juego
{
    static Dictionary<string, Action> botones = new();

    /// <summary>
    /// Feeds each input line to Entrada until input ends or Motor.salir is set, as Application.Quit
    /// does.
    /// </summary>
    public static void Main()
    {
        Iniciar();
        string linea;
        while (!Motor.salir && (linea = Console.ReadLine()) != null) Entrada(linea);
    }

    /// <summary>
    /// The hook must be set before Cargar, which calls it at once; clearing salir lets a run start
    /// again after a quit.
    /// </summary>
    public static void Iniciar()
    {
        Motor.construir = Construir;
        Motor.salir = false;
        Motor.Cargar("Menu");
    }

    /// <summary>
    /// Numbers are tried first and run as round(seconds / deltaTime) frames, so "0.5" gives 25
    /// frames and a negative number gives none; then a key name, with an optional second word;
    /// anything else must name a button of the current scene whose object is active.
    /// </summary>
    public static void Entrada(string linea)
    {
        linea = linea.Trim();
        var partes = linea.Split(' ');
        if (float.TryParse(linea, NumberStyles.Float, CultureInfo.InvariantCulture, out var segundos))
            for (int n = (int)Math.Round(segundos / Time.deltaTime); n > 0 && !Motor.salir; n--) Motor.Frame();
        else if (Enum.TryParse<KeyCode>(partes[0], out var tecla))
        {
            // Motor.Frame clears tecla after one frame, so GetKeyDown sees only this first frame,
            // while sostenida keeps GetKey true through the second word: "Space 0.1" is one
            // pressed frame and five held ones, and words past the second are ignored.
            Motor.tecla = Motor.sostenida = tecla;
            Motor.Frame();
            if (partes.Length > 1) Entrada(partes[1]);
            Motor.sostenida = null;
        }
        else if (botones.ContainsKey(linea) && GameObject.Find(linea) != null) botones[linea]();
        else Console.WriteLine("no entiendo: " + linea);
    }

    /// <summary>
    /// Objects join the scene at once, so Find sees them and Cargar's Despertar wakes them. Setting
    /// the parent before the position keeps x a world position, so x = 0 under a parent at 100
    /// stores localPosition -100.
    /// </summary>
    static GameObject Obj(string nombre, float x = 0, GameObject padre = null)
    {
        var g = new GameObject(nombre);
        Motor.escena.Add(g);
        g.transform.parent = padre?.transform;
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    static GameObject Caja(string nombre, float x, float lado = 50)
    {
        var g = Obj(nombre, x);
        // On each axis, boxes touch when twice the centre distance is under the summed sizes. The
        // 100-wide Jugador and a 50-wide note touch when they are less than 75 apart, which is 1.5
        // s at the 100 per second noted below.
        g.AddComponent<Collider2D>().size = new Vector3(lado, lado, 0);
        return g;
    }

    static GameObject Movil(string nombre, float x)
    {
        var g = Caja(nombre, x);
        g.AddComponent<MovNota>().VEL = 100;
        return g;
    }

    /// <summary>
    /// Out of the scene, the prefab gets no script calls or touches and Find misses it;
    /// Object.Instantiate copies its components into the scene.
    /// </summary>
    static GameObject Prefab(string nombre)
    {
        var g = Movil(nombre, 0);
        Motor.escena.Remove(g);
        return g;
    }

    /// <summary>
    /// The action keeps the new component; Construir clears the table for each scene, and a
    /// repeated name replaces the earlier action.
    /// </summary>
    static T BotonUI<T>(string nombre, GameObject padre, Action<T> clic) where T : Component, new()
    {
        var b = Obj(nombre, 0, padre).AddComponent<T>();
        botones[nombre] = () => clic(b);
        return b;
    }

    static List<Sprite> Sprites(params string[] nombres) => nombres.Select(n => new Sprite { name = n }).ToList();

    static void Construir(string nombre)
    {
        botones.Clear();
        var camara = Obj("Main Camera");
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        camara.AddComponent<AudioSource>();
        if (nombre == "Menu") EscenaMenu();
        else if (nombre == "Nivel1") Nivel1(camara);
        else
        {
            // Every other scene name, such as Win or Fail, gets only these two buttons.
            BotonUI<Reset>("Reintentar", null, r => r.Resetear());
            BotonUI<Reset>("Salir", null, r => r.Cerrar());
        }
    }

    static void EscenaMenu()
    {
        var menu = Obj("Menu");
        menu.AddComponent<Image>();
        var m = menu.AddComponent<Menu>();
        m.Imagenes = Sprites("Portada", "Creditos");
        m.BotonesMenu = Obj("BotonesMenu");
        m.BotonesCred = Obj("BotonesCred");
        var click = new AudioClip { name = "Click" };
        BotonMenu Boton(string nombre, GameObject grupo, Action<BotonMenu> accion)
        {
            // Each menu button plays the shared click sound before its own action.
            var b = BotonUI<BotonMenu>(nombre, grupo, x => { x.PlaySonido(); accion(x); });
            b.Sonido = click;
            return b;
        }
        Boton("Jugar", m.BotonesMenu, b => b.Cargar());
        Boton("Creditos", m.BotonesMenu, b => b.Cambiar()).Valor = 1;
        Boton("Salir", m.BotonesMenu, b => b.Cerrar());
        Boton("Volver", m.BotonesCred, b => b.Cambiar());
    }

    // Las notas y las ondas van a 100 por segundo: de Spawner (671) al Jugador (0) tardan los 6.71 s que Spawner resta.
    static void Nivel1(GameObject camara)
    {
        camara.AddComponent<CancionNivel>().sonido = new AudioClip { name = "Golpe" };
        var manager = Obj("ManagerCancion").AddComponent<ManagerCancion>();
        manager.TXT_Puntos = Obj("TXT_Puntos").AddComponent<Text>();
        manager.TEST = Obj("TEST").AddComponent<Text>();
        manager.MINIMO_ACIERTOS = 2;
        var jugador = Caja("Jugador", 0, 100);
        jugador.AddComponent<Image>();
        var j = jugador.AddComponent<Jugador>();
        j.PersonajeA = Obj("PersonajeA");
        j.PersonajeA.AddComponent<Animator>();
        j.Enemigo = Obj("Enemigo");
        j.Enemigo.AddComponent<Animator>();
        j.TickPorSecond = 0.5f;
        Obj("SpawnNotas");
        Obj("SpawnOndas");
        var nota = Prefab("Nota");
        nota.tag = "Nota";
        nota.AddComponent<Image>();
        nota.AddComponent<Nota>().L_Notas = Sprites("UpArrow", "LeftArrow", "DownArrow", "RightArrow");
        var spawner = Obj("Spawner", 671).AddComponent<Spawner>();
        spawner.Prefab = nota;
        spawner.Tiempo_Spawn = new List<float> { 8, 10, 12 };
        spawner.EndTime = 8;
        var onda = Prefab("Onda");
        onda.AddComponent<Ondas>();
        var ondas = Obj("BasicSpawner", 800).AddComponent<BasicSpawner>();
        ondas.Prefab = onda;
        ondas.SpawnTime = 1;
        ondas.EndTime = 3;
        Caja("Reproducir", 750).AddComponent<Reproducir>().Cancion = new AudioClip { name = "Cancion" };
        Caja("Fin", -200).AddComponent<Tiempo>();
        Movil("Final", 1500).tag = "Finish";
        string[] flechas = { "Arriba", "Izquierda", "Abajo", "Derecha" };
        // Index i matches the order of Nota's sprites, so Arriba pairs with UpArrow and Derecha
        // with RightArrow.
        for (int i = 0; i < 4; i++) BotonUI<Boton>(flechas[i], null, b => b.Click()).MyValor = i;
    }
}
