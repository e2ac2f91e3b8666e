// The host's scenes, built in code as the Unity editor holds them: the objects, their scripts
// wired field by field, and placeholder art and sounds named after their fields.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder below runs inside Engine.Step just before that frame's Awake and Start calls, so
/// every field wired here is in place when a script's Awake runs.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Layer indices; Castor turns them into masks with 1 &lt;&lt; layer, so CapaSuelo 8 gives the
    /// mask 256.
    /// </summary>
    const int CapaSuelo = 8, CapaEscalera = 9, CapaCastor1 = 10, CapaCastor2 = 11;

    /// <summary>
    /// Slots of the house per level; Registrar makes one Level_0n scene per entry, and no entry may
    /// exceed the nine tags below.
    /// </summary>
    static readonly int[] CuadrosPorNivel = { 2, 4, 5, 6, 9 };
    /// <summary>
    /// Tag of each slot in slot order: level n uses the first CuadrosPorNivel[n - 1] of them, so
    /// Level_01 gets Cuadro1 tagged PARED_NORMAL and Cuadro2 tagged PARED_CON_PUERTA.
    /// </summary>
    static readonly string[] EtiquetasCuadros =
    {
        MyTags.PARED_NORMAL, MyTags.PARED_CON_PUERTA, MyTags.PARED_CON_VENTANA,
        MyTags.TECHO_IZQUIERDA, MyTags.TECHO_CENTRO, MyTags.TECHO_DERECHA,
        MyTags.PARED_NORMAL, MyTags.PARED_CON_VENTANA, MyTags.PARED_NORMAL
    };

    // Fields of ColisionesCastor that show the same art as a field of MenuMesaTrabajo.
    static readonly Dictionary<string, string> MismoArte = new Dictionary<string, string>
    {
        { "ParedDeMadera", "ParedMadera" }, { "ParedMaderaConPuerta", "ParedMaderaPuerta" },
        { "TechoIzquierdaSprite", "TechoMaderaIzquierda" }, { "TechoCentralSprite", "TechoMaderaCentro" },
        { "TechoDerechaSprite", "TechoMaderaDerecha" }, { "ParedRocaConPuerta", "ParedRocaPuerta" },
        { "TechoRocaIzq", "TechoRocaIzquierda" }, { "TechoRocaCen", "TechoRocaCentro" }, { "TechoRocaDer", "TechoRocaDerecha" }
    };

    /// <summary>
    /// Keyed by name alone, whatever the type, and kept for the whole run, through scene loads and
    /// Engine.Reset alike.
    /// </summary>
    static readonly Dictionary<string, Object> arte = new Dictionary<string, Object>();

    public static void Registrar()
    {
        Engine.Scenes["Menu"] = EscenaMenu;
        Engine.Scenes["Eventos"] = EscenaEventos;
        Engine.Scenes["GameOver"] = () => EscenaFinal("GameOver");
        Engine.Scenes["VictoryScreen"] = () => EscenaFinal("VictoryScreen");
        for (int n = 1; n <= CuadrosPorNivel.Length; n++)
        {
            // A copy per pass: a for loop's variable is one variable for all passes, so lambdas
            // capturing n would all see 6 once the loop ends.
            int nivel = n;
            Engine.Scenes["Level_0" + nivel] = () => EscenaNivel(nivel);
        }
    }

    static void EscenaMenu()
    {
        GameObject comic = Imagen("Comic", "Comic").gameObject;
        GameObject panel = Imagen("PanelMenu", "PanelMenu").gameObject;
        // The comic starts shown and the menu panel hidden; the Comic script is given both
        // objects, its own among them.
        panel.SetActive(false);
        Script<Menu>(panel).transitionAnim = Transicion();
        Comic script = Script<Comic>(comic);
        script.ComicInicio = comic;
        script.PanelMenu = panel;
    }

    static void EscenaEventos()
    {
        CasasImages casas = Script<CasasImages>(Objeto("Casas", 0, 0, "Untagged"));
        casas.ImagenCasaActual = Imagen("CasaActual", "CasaActual");
        casas.transitionAnim = Transicion();
    }

    static void EscenaFinal(string nombre)
    {
        // The image is named Menu in both end scenes and shows the placeholder named after the
        // scene.
        Script<Menu>(Imagen("Menu", nombre).gameObject).transitionAnim = Transicion();
    }

    static void EscenaNivel(int nivel)
    {
        Manager manager = Script<Manager>(Objeto("Manager", 0, 0, "Untagged"));
        manager.gameObject.AddComponent<AudioSource>();
        manager.Barra = Imagen("Barra", "Barra");
        manager.Caras = Imagen("Caras", "CaraNormal");
        manager.cronometroText = Objeto("Cronometro", 0, 0, "Untagged").AddComponent<Text>();
        GameObject transicion = Transicion();
        // Manager takes the transition's Animator, while PauseMenu below takes the same
        // GameObject, so both refer to one transition.
        manager.TransitionAnim = transicion.GetComponent<Animator>();

        PauseMenu pausa = Script<PauseMenu>(Objeto("PauseMenu", 0, 0, "Untagged"));
        // The scene the pause menu names must match the key Registrar gives EscenaMenu.
        pausa.mainMenu = "Menu";
        pausa.pauseMenuCanvas = Imagen("PauseCanvas", "PauseCanvas", pausa.transform).gameObject;
        pausa.pauseMenuCanvas.SetActive(false);
        pausa.transitionAnim = transicion;

        // The house: a slot for each part, showing aux until it is built, and the material it wants.
        for (int i = 0; i < CuadrosPorNivel[nivel - 1]; i++)
        {
            // Slots fill rows of three from the bottom: x is -1.5 + (i % 3) * 1.5 and y is -3 + (i
            // / 3) * 1.2, so Cuadro5 (i = 4) sits at (0, -1.8).
            GameObject cuadro = Caja(Objeto("Cuadro" + (i + 1), -1.5f + i % 3 * 1.5f, -3 + i / 3 * 1.2f, EtiquetasCuadros[i]), 1, 1, true);
            SpriteRenderer parte = cuadro.AddComponent<SpriteRenderer>();
            // manager.aux already holds its placeholder here when it is a public Sprite field,
            // since Script filled those fields above.
            parte.sprite = manager.aux;
            // Manager needs a public field named after each slot, up to Cuadro9 for the last
            // level; GetField gives null for a missing one and SetValue then throws.
            typeof(Manager).GetField(cuadro.name).SetValue(manager, parte);
        }
        // Levels 1 and 2 ask for wood, levels 3 to 5 for rock.
        Caja(Objeto("Material", 0, -2, nivel < 3 ? MyTags.MATERIAL_CONSTRUCCION_MADERA : MyTags.MATERIAL_CONSTRUCCION_ROCA), 6, 4, true);

        Caja(Cosa("Floor", -4, -4, MyTags.FLOOR_TAG), 20, 1, false).layer = CapaSuelo;
        GameObject escalera = Caja(Cosa("Ladder", 2, -3, MyTags.LADDER_TAG), 1, 1, false);
        escalera.layer = CapaEscalera;
        escalera.AddComponent<Rigidbody2D>();
        Caja(Objeto("DeathZone", 0, -10, MyTags.DEATH_TAG), 60, 1, false);
        // The respawn point is at the castors' starting height of -2.7.
        GameObject respawn = Objeto("Respawn", -5, -2.7f, "Untagged");

        Image itemP1 = Imagen("ItemP1", "trans");
        Image itemP2 = Imagen("ItemP2", "trans");
        // Each castor's castorLayer mask is the other's layer: castor1 on layer 10 tests 11,
        // castor2 on 11 tests 10.
        GameObject castor1 = Castor("Castor1", MyTags.PLAYER_1_TAG, 1, -6, CapaCastor1, CapaCastor2, respawn);
        GameObject castor2 = Castor("Castor2", MyTags.PLAYER_2_TAG, 2, -3, CapaCastor2, CapaCastor1, respawn);

        Caja(Cosa("Mesa", -8, -3, MyTags.MESA_TRABAJO), 2, 1, true);
        GameObject mesaMenu = Objeto("MesaMenu", 0, 0, "Untagged");
        MenuMesaTrabajo menuMesa = Script<MenuMesaTrabajo>(mesaMenu);
        menuMesa.MenuTrabajo = mesaMenu;
        menuMesa.Player = castor1;
        menuMesa.Player2 = castor2;
        // These names are the targets MismoArte maps ColisionesCastor's fields to, so a button and
        // the matching castor field hold one and the same Sprite object.
        menuMesa.Button1 = Imagen("Button1", "ParedMadera", mesaMenu.transform);
        menuMesa.Button2 = Imagen("Button2", "ParedMaderaPuerta", mesaMenu.transform);
        menuMesa.Button3 = Imagen("Button3", "TechoMaderaDerecha", mesaMenu.transform);
        menuMesa.ItemP1 = itemP1;
        menuMesa.ItemP2 = itemP2;
        // Hidden after wiring: its script and the buttons under it get no messages until the menu
        // is activated.
        mesaMenu.SetActive(false);

        // One prefab shared by both castors' scripts; being out of the scene, it shows nowhere
        // until instantiated.
        GameObject particulas = Prefab(Cosa("BuildParticles", 0, 0, "Untagged"));
        // Field names and values alternate; the one menu object fills both MenuMesaTrabajo and
        // IniciarMesaTrabajo.
        Script<ColisionesCastor>(castor1, "MenuMesaTrabajo", mesaMenu, "IniciarMesaTrabajo", mesaMenu, "Felicidad", manager,
            "Barra", manager.Barra, "ItemP1", itemP1, "Audio", castor1.GetComponent<AudioSource>(), "buildParticles", particulas);
        Script<ColisionesCastor2>(castor2, "MenuMesaTrabajo", mesaMenu, "IniciarMesaTrabajo", mesaMenu, "Felicidad", manager,
            "Barra", manager.Barra, "ItemP2", itemP2, "Audio", castor2.GetComponent<AudioSource>(), "buildParticles", particulas);

        AserraderoSystem aserradero = Script<AserraderoSystem>(Caja(Cosa("Aserradero", 9, 0, MyTags.ASERRADERO_TAG), 3, 0.5f, false));
        aserradero.Wood = Pieza("Wood", "WoodGrab", MyTags.WOOD_GRAB);
        aserradero.Rock = Pieza("Rock", "RockGrab", MyTags.MATERIAL_ROCA);

        RiverScript rio = Script<RiverScript>(Caja(Cosa("River", 6, -4, MyTags.RIVER_TAG), 4, 1, true));
        rio.Audio = rio.gameObject.AddComponent<AudioSource>();
        rio.Crocodile = Prefab(Cosa("Crocodile", 0, 0, "Untagged"));
        // Added after Prefab took the crocodile out of the scene, yet still part of each copy,
        // since Instantiate copies every component.
        rio.Crocodile.AddComponent<CrocodileScript>();
    }

    // A castor: its body, and a ground check below its feet that finds the floor, the ladder
    // and the other castor.
    static GameObject Castor(string nombre, string etiqueta, int numero, float x, int capa, int otraCapa, GameObject respawn)
    {
        // The 1 x 1.6 box is centred at y -2.7, so its bottom is at -3.5 and the ground check at
        // -3.55 sits 0.05 below it.
        GameObject castor = Caja(Cosa(nombre, x, -2.7f, etiqueta), 1, 1.6f, false);
        castor.layer = capa;
        castor.AddComponent<Rigidbody2D>();
        castor.AddComponent<Animator>();
        castor.AddComponent<AudioSource>();
        CastorScript script = Script<CastorScript>(castor);
        script.playerNum = numero;
        script.groundCheckPosition = Objeto("GroundCheck", x, -3.55f, "Untagged", castor.transform).transform;
        script.groundLayer = 1 << CapaSuelo;
        script.ladderLayer = 1 << CapaEscalera;
        script.castorLayer = 1 << otraCapa;
        script.Respawn = respawn.transform;
        return castor;
    }

    // The sawmill's wood or rock: a body that WoodScript moves, and the trigger that a castor grabs.
    static GameObject Pieza(string nombre, string agarre, string etiqueta)
    {
        GameObject pieza = Caja(Cosa(nombre, 0, 0, "Untagged"), 1, 0.5f, false);
        pieza.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        pieza.AddComponent<WoodScript>();
        // The grab area is a child trigger of 1.5 x 1, larger than the 1 x 0.5 body; MakePrefab
        // takes it out of the scene with its parent.
        Caja(Objeto(agarre, 0, 0, etiqueta, pieza.transform), 1.5f, 1, true);
        return Prefab(pieza);
    }

    static GameObject Prefab(GameObject o)
    {
        Engine.MakePrefab(o);
        return o;
    }

    static GameObject Objeto(string nombre, float x, float y, string etiqueta, Transform padre = null)
    {
        GameObject o = new GameObject(nombre) { tag = etiqueta };
        // Parent first, then position, so x and y are world coordinates even for a child such as
        // GroundCheck.
        o.transform.parent = padre;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    // An object of the world, with its placeholder sprite.
    static GameObject Cosa(string nombre, float x, float y, string etiqueta)
    {
        GameObject o = Objeto(nombre, x, y, etiqueta);
        o.AddComponent<SpriteRenderer>().sprite = Arte<Sprite>(nombre);
        return o;
    }

    static GameObject Caja(GameObject o, float ancho, float alto, bool trigger)
    {
        // Sizes are in world units; Engine treats a contact as a trigger if either box is one, and
        // as a collision otherwise.
        Collider2D caja = o.AddComponent<Collider2D>();
        caja.size = new Vector2(ancho, alto);
        caja.isTrigger = trigger;
        return o;
    }

    static Image Imagen(string nombre, string sprite, Transform padre = null)
    {
        Image imagen = Objeto(nombre, 0, 0, "Untagged", padre).AddComponent<Image>();
        imagen.sprite = Arte<Sprite>(sprite);
        return imagen;
    }

    static GameObject Transicion()
    {
        GameObject transicion = Objeto("Transition", 0, 0, "Untagged");
        transicion.AddComponent<Animator>();
        // Transitions start inactive, so the host does not show them until a script activates the
        // object.
        transicion.SetActive(false);
        return transicion;
    }

    // One placeholder per name, shared by every field that shows that art.
    static T Arte<T>(string nombre) where T : Object, new()
    {
        // Aliases first, then the cache: Arte<Sprite>("TechoRocaIzq") looks up TechoRocaIzquierda
        // and returns the Sprite a field of that name gets. A name asked for as two types would
        // fail the cast.
        if (MismoArte.TryGetValue(nombre, out string otro)) nombre = otro;
        if (!arte.TryGetValue(nombre, out Object hecho)) arte[nombre] = hecho = new T { name = nombre };
        return (T)hecho;
    }

    // Adds a script as the inspector wires it: each Sprite and AudioClip field to the
    // placeholder of its name, and the named fields to the values that follow them.
    static T Script<T>(GameObject o, params object[] campos) where T : Component, new()
    {
        T script = o.AddComponent<T>();
        foreach (FieldInfo campo in typeof(T).GetFields())
        {
            // GetFields returns public fields only, and each Sprite or AudioClip one gets the
            // placeholder named after it, after any alias.
            if (campo.FieldType == typeof(Sprite)) campo.SetValue(script, Arte<Sprite>(campo.Name));
            if (campo.FieldType == typeof(AudioClip)) campo.SetValue(script, Arte<AudioClip>(campo.Name));
        }
        // Pairs come after the placeholders, so a pair can override one; an odd count throws
        // IndexOutOfRangeException, and a misspelt name makes GetField give null and SetValue
        // throw.
        for (int i = 0; i < campos.Length; i += 2) typeof(T).GetField((string)campos[i]).SetValue(script, campos[i + 1]);
        return script;
    }
}
