/*
 * Plays the example game through the same text lines that Juego.Entrada reads, then checks scene
 * objects, script state and printed output. Each test restarts from the menu with Juego.Iniciar,
 * whose Cargar clears whatever scene the previous test left in the shared static Motor. Jugar
 * captures the console for its own lines only, and Nivel clicks into the level. Notas lists the
 * live notes, and their Valor picks the matching key or button name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Cada trabajo del juego jugado por las lineas del ejemplo. Una sola clase: xunit no la corre en paralelo.
public class Trabajos
{
    static string[] teclas = { "UpArrow", "LeftArrow", "DownArrow", "RightArrow" };
    static string[] botones = { "Arriba", "Izquierda", "Abajo", "Derecha" };
    /// <summary>
    /// Read on each use, so it gives whatever ManagerCancion.singleton holds after the latest scene
    /// load.
    /// </summary>
    static ManagerCancion M => ManagerCancion.singleton;

    static string Jugar(params string[] lineas)
    {
        var salida = new StringWriter();
        // A fresh writer for each call, so the returned text holds only the output of these lines.
        System.Console.SetOut(salida);
        foreach (var l in lineas) Juego.Entrada(l);
        return salida.ToString();
    }

    static void Nivel()
    {
        Juego.Iniciar();
        // The frame runs after the click, so any scene load the click requests is done by the end
        // of Motor.Frame.
        Jugar("Jugar", "0.02");
    }

    static Nota[] Notas() => Motor.escena.Select(g => g.GetComponent<Nota>()).Where(n => n != null).ToArray();

    [Fact]
    public void MenuCreditosSonidoYJugar()
    {
        Juego.Iniciar();
        var salida = Jugar("0.02", "Volver", "Creditos", "0.02");
        var imagen = GameObject.Find("Menu").GetComponent<Image>();
        Assert.Contains("no entiendo: Volver", salida);
        Assert.Contains("suena Click 0.7", salida);
        Assert.Equal("Creditos", imagen.sprite.name);
        Assert.Null(GameObject.Find("Jugar"));
        Jugar("Volver", "0.02");
        Assert.Equal("Portada", imagen.sprite.name);
        Assert.Null(GameObject.Find("Volver"));
        Assert.Contains("escena Nivel1", Jugar("Jugar", "0.02"));
        Assert.NotNull(Jugador.singleton);
    }

    [Fact]
    public void SalirDelMenu()
    {
        Juego.Iniciar();
        Assert.Contains("Application.Quit", Jugar("0.02", "Salir", "1"));
        Assert.True(Motor.salir);
    }

    [Fact]
    public void NivelSinJugarSePierde()
    {
        Nivel();
        var salida = Jugar("2");
        Assert.True(Spawner.singleton.Inicio);
        // Split gives one more piece than there are matches, so after Skip(1), Single means the
        // song started exactly once.
        Assert.Single(salida.Split("suena Cancion").Skip(1));
        Assert.Contains(Motor.escena, g => g.name == "Onda(Clone)" && g.transform.parent.gameObject.name == "SpawnOndas");
        Jugar("4.7");
        Assert.False(Jugador.singleton.Inicio);
        Jugar("0.2");
        Assert.True(Jugador.singleton.Inicio);
        Assert.Equal(3, M.CNT_Notas);
        Color[] colores = { Color.red, Color.blue, Color.cyan, Color.green };
        foreach (var n in Notas())
        {
            var imagen = n.GetComponent<Image>();
            // Valor indexes both the arrow sprite names and the colours red, blue, cyan and green.
            Assert.Equal(teclas[n.Valor], imagen.sprite.name);
            Assert.Equal(colores[n.Valor], imagen.color);
            Assert.Equal("SpawnNotas", n.transform.parent.gameObject.name);
        }
        Jugar("4.8");
        Assert.Equal(4, M.Vidas);
        Assert.Equal(2, Notas().Length);
        Assert.DoesNotContain(Motor.escena, g => g.name == "Onda(Clone)");
        var personaje = GameObject.Find("PersonajeA").GetComponent<Animator>();
        Assert.Contains("escena Fail", Jugar("10"));
        Assert.True(personaje.GetBool("lose"));
        Jugar("Salir");
        Assert.True(Motor.salir);
    }

    [Fact]
    public void FlechasGananYReintentar()
    {
        Nivel();
        Jugar("8.4");
        var notas = Notas();
        // Presses the first note's own arrow for one frame, then Space for one frame while holding
        // it five more, then runs 2 s.
        var salida = Jugar(teclas[notas[0].Valor], "Space 0.1", "2");
        Assert.Equal(1, M.CNT_Jugador);
        Assert.Equal(1, M.Puntos);
        Assert.Single(salida.Split('\n'), l => l.StartsWith("suena Golpe 0.7"));
        Assert.Contains("FUERANOTA", salida);
        var vidas = M.Vidas;
        // (Valor + 1) % 4 picks a wrong arrow (Valor 3 gives UpArrow), and the test expects one
        // life to be lost.
        Jugar(teclas[(notas[1].Valor + 1) % 4], "2", teclas[notas[2].Valor]);
        Assert.Equal(vidas - 1, M.Vidas);
        Assert.Equal(2, M.CNT_Jugador);
        var enemigo = GameObject.Find("Enemigo").GetComponent<Animator>();
        Assert.Contains("escena Win", Jugar("10"));
        Assert.True(enemigo.GetBool("dead"));
        // Reintentar exists only in the Win and Fail scenes, where Construir's last branch adds
        // it.
        Jugar("Reintentar", "0.02");
        Assert.Equal((5, 0, 0), (M.Vidas, M.Puntos, M.CNT_Jugador));
        Assert.Same(GameObject.Find("Jugador").GetComponent<Jugador>(), Jugador.singleton);
    }

    [Fact]
    public void BotonesDeNivel()
    {
        Nivel();
        Assert.Contains("CLICK", Jugar("Arriba", "7", "Arriba"));
        Assert.Equal(5, M.Vidas);
        Jugar("0.5", "Arriba");
        Assert.Equal(4, M.Vidas);
        Jugar("0.9", botones[Notas()[0].Valor], botones[Notas()[0].Valor]);
        Assert.Equal((5, 100, 1), (M.Vidas, M.Puntos, M.CNT_Jugador));
        // Lives are set straight to 1 before a press that the test expects to end in the Fail
        // scene.
        M.Vidas = 1;
        Jugar("0.6", "Arriba");
        Assert.Contains("escena Fail", Jugar("3"));
    }
}
