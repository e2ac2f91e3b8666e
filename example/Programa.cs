// The start: plays the host's part. It loads the scene "Menu", then reads the player's
// commands from standard input, one a line, until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Programa
{
    public static void Main()
    {
        Iniciar("Menu");
        string linea;
        // Stops at the end of input or once Application.Quit has set Engine.Ended; each line's
        // output is written after the line has run.
        while (!Engine.Ended && (linea = Console.ReadLine()) != null)
        {
            Console.Write(Ejecutar(linea));
        }
    }

    // A new start of the engine at that scene, loaded in a first frame.
    public static void Iniciar(string escena)
    {
        // Reset clears objects, time and input but not the registered scenes, which Registrar
        // overwrites; LoadScene only marks the scene, and Step builds it and runs one frame.
        Engine.Reset();
        Escenas.Registrar();
        UnityEngine.SceneManagement.SceneManager.LoadScene(escena);
        Engine.Step();
    }

    // Runs one command line and gives back what it printed; a bad line prints a short error.
    public static string Ejecutar(string linea)
    {
        TextWriter consola = Engine.Out;
        StringWriter salida = new StringWriter();
        // Everything written during the command, by scripts, sounds or scene loads, lands in
        // salida; finally restores the console even when another exception escapes.
        Engine.Out = salida;
        try
        {
            Orden(linea.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Only these three types become messages: "wait" alone gives "error: missing argument:
            // wait", "axis x abc" gives "not a number". Script exceptions never get here, since
            // Send prints them.
            salida.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing argument" : e is FormatException ? "not a number" : e.Message) + ": " + linea.Trim());
        }
        finally
        {
            Engine.Out = consola;
        }
        return salida.ToString();
    }

    static void Orden(string[] p)
    {
        if (p.Length == 0) return;
        switch (p[0])
        {
            case "hold": Input.Hold(p[1]); break;
            case "release": Input.Release(p[1]); break;
            case "axis": Input.SetAxis(p[1], Numero(p[2])); break;
            case "touch": Engine.Touch(Buscar(p[1]), Buscar(p[2])); break;
            case "part": Engine.Part(Buscar(p[1]), Buscar(p[2])); break;
            case "move": Buscar(p[1]).transform.position = new Vector3(Numero(p[2]), Numero(p[3]), 0); break;
            case "click": Pulsar(Buscar(p[1]), p[2]); break;
            case "wait":
                // Seconds become whole frames: wait 1 runs 50 frames, wait 0.1 runs 5. The count
                // ignores Time.timeScale, so frames still run while it is 0.
                for (int i = (int)Math.Round(Numero(p[1]) / Engine.FrameTime); i > 0 && !Engine.Ended; i--) Engine.Step();
                break;
            case "show": Mostrar(); break;
            default: throw new ArgumentException("unknown command");
        }
    }

    static float Numero(string texto)
    {
        return float.Parse(texto, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    // The first object active in the scene of that name.
    static GameObject Buscar(string nombre)
    {
        // Engine.Objects keeps creation order, so of two active objects with one name the older is
        // found.
        return Engine.Objects.FirstOrDefault(o => o.name == nombre && o.activeInHierarchy)
            ?? throw new ArgumentException("no active object " + nombre);
    }

    // A UI button: calls public METHOD on the behaviours of the object.
    static void Pulsar(GameObject objeto, string metodo)
    {
        bool pulsado = false;
        foreach (MonoBehaviour script in objeto.GetComponents<MonoBehaviour>())
        {
            // GetMethod with no binding flags finds public methods only, here with no parameters;
            // every behaviour that has one is called, in component order.
            if (script.GetType().GetMethod(metodo, Type.EmptyTypes) == null) continue;
            Engine.Send(script, metodo, null);
            pulsado = true;
        }
        if (!pulsado) throw new ArgumentException("no method " + metodo + " on " + objeto.name);
    }

    // The screen: the scene, then what a player sees of each active object.
    static void Mostrar()
    {
        Engine.Out.WriteLine("screen " + Engine.SceneName);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            List<string> partes = new List<string> { o.name + ":" };
            SpriteRenderer dibujo = o.GetComponent<SpriteRenderer>();
            Image imagen = o.GetComponent<Image>();
            Text texto = o.GetComponent<Text>();
            Rigidbody2D cuerpo = o.GetComponent<Rigidbody2D>();
            Animator animador = o.GetComponent<Animator>();
            if (dibujo != null) partes.Add("sprite " + dibujo.sprite?.name + Tono(dibujo.color));
            if (imagen != null)
            {
                partes.Add("image " + imagen.sprite?.name + Tono(imagen.color));
                if (imagen.fillAmount != 1) partes.Add("fill " + N(imagen.fillAmount));
                Vector2 talla = imagen.rectTransform.sizeDelta;
                if (talla.x != 0 || talla.y != 0) partes.Add("size " + N(talla.x) + " x " + N(talla.y));
            }
            if (texto != null) partes.Add("text " + texto.text);
            // Position is shown for world objects only, as in "Floor: sprite Floor at (-4, -4)".
            if (imagen == null && texto == null) partes.Add("at " + Par(o.transform.position));
            if (cuerpo != null)
            {
                partes.Add("velocity " + Par(cuerpo.velocity));
                // Facing reads transform.right, so an object turned 180 degrees about y faces
                // left.
                partes.Add("facing " + (o.transform.right.x < 0 ? "left" : "right"));
            }
            if (animador != null && animador.parameters.Count > 0)
                partes.Add("anim " + string.Join(" ", animador.parameters.Select(a => a.Key + "=" + a.Value)));
            Engine.Out.WriteLine(string.Join(" ", partes));
        }
    }

    static string Tono(Color c)
    {
        // Only an exact match gets a name; any other colour prints its four channels.
        if (c.Equals(Color.white)) return "";
        if (c.Equals(Color.green)) return " green";
        if (c.Equals(Color.yellow)) return " yellow";
        if (c.Equals(Color.red)) return " red";
        return " rgba(" + N(c.r) + ", " + N(c.g) + ", " + N(c.b) + ", " + N(c.a) + ")";
    }

    static string Par(Vector2 v)
    {
        return "(" + N(v.x) + ", " + N(v.y) + ")";
    }

    static string N(float f)
    {
        // Two decimals with trailing zeros dropped: 2.456 prints 2.46 and 3 prints 3. Adding 0.0
        // turns a negative zero, such as -0.001 rounded, into 0.
        return (Math.Round(f, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture);
    }
}
