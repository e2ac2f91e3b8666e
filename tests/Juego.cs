// Drives the game as the start does: the example's scenes and its command lines.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The singleton and the engine are static and shared, which is why tests run one at a time.
/// </summary>
static class Juego
{
    // A new game at that level's scene (or another scene), the shared state new too.
    public static void Empezar(string escena, int nivel = 1)
    {
        // Clearing the private static instance makes each test start with a new SingletonScript
        // instead of the level left by the test before.
        typeof(SingletonScript).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        SingletonScript.GetInstance().SetNivel(nivel);
        Programa.Iniciar(escena);
    }

    public static string Run(params string[] lineas)
    {
        return string.Concat(lineas.Select(Programa.Ejecutar));
    }

    public static GameObject Obj(string nombre)
    {
        // First throws when no object has the name, and the first match wins when names repeat.
        return Engine.Objects.First(o => o.name == nombre);
    }

    public static string Arte(string nombre)
    {
        GameObject o = Obj(nombre);
        // A world sprite is read first, then a UI image.
        return o.GetComponent<SpriteRenderer>()?.sprite.name ?? o.GetComponent<UnityEngine.UI.Image>().sprite.name;
    }
}
