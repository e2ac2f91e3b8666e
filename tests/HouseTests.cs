/*
 * Plays whole games through Juego's command lines and checks how houses get built: picking up wood
 * or rock, dropping it, turning shapes at the workbench, placing a shape on a slot, and how
 * happiness, its bar and face, the clock and a full set of slots end a level. The helpers build on
 * Run. Pulsar presses one button. Accion declares a contact and presses action. Mesa and Poner
 * also end that contact with a part command. Each test first calls Empezar, which resets the
 * shared level state and starts the named scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class HouseTests
{
    /// <summary>
    /// The button is held for one 0.02 s wait and released for another, so the down and the up land
    /// on separate frames. The string returned is everything those frames wrote, such as sound
    /// lines.
    /// </summary>
    static string Pulsar(string boton) => Run("hold " + boton, "wait 0.02", "release " + boton, "wait 0.02");
    /// <summary>
    /// The contact with the object stays in place after the press, until a part command ends it.
    /// </summary>
    static string Accion(int p, string cosa) => Run($"touch Castor{p} {cosa}") + Pulsar("ActionButton_P" + p);
    static float Felicidad() => Obj("Manager").GetComponent<Manager>().MedidorDeFelicidad;

    // At the workbench: action opens it, the keys turn the shapes, action takes one.
    static string Mesa(int p, params string[] teclas)
    {
        string salida = Accion(p, "Mesa");
        foreach (string tecla in teclas) salida += Pulsar(tecla);
        // The second action press takes the shape shown on Button1, as the workbench test shows.
        // The contact with Mesa is then parted, so it does not carry over into the next step.
        return salida + Pulsar("ActionButton_P" + p) + Run($"part Castor{p} Mesa");
    }

    /// <summary>
    /// On a free slot the carried shape is built there and the item icon shows trans. On a slot
    /// that is already built, nothing changes.
    /// </summary>
    static string Poner(int p, string cuadro) => Accion(p, cuadro) + Run($"part Castor{p} {cuadro}");

    [Fact]
    public void EachPlayerPicksUpWoodOrRockByHoldingAction()
    {
        Empezar("Level_01");
        // A WoodGrab is there to take at 4.1 s, and taking it removes that object. After the
        // further 8 s a RockGrab exists and so does a new WoodGrab, as the last Contains checks.
        Run("wait 4.1");
        Accion(1, "WoodGrab");
        Assert.Equal("Madera", Arte("ItemP1"));
        Assert.DoesNotContain(Engine.Objects, o => o.name == "WoodGrab");
        Run("wait 8");
        Accion(2, "RockGrab");
        Assert.Equal("Roca", Arte("ItemP2"));
        Assert.DoesNotContain(Engine.Objects, o => o.name == "RockGrab");
        Assert.Contains(Engine.Objects, o => o.name == "WoodGrab");
        // Carrying rock, player 2 does not swap it for the wood.
        Accion(2, "WoodGrab");
        Assert.Equal("Roca", Arte("ItemP2"));
    }

    [Fact]
    public void TheBackButtonDropsWhatIsCarried()
    {
        Empezar("Level_01");
        Run("wait 4.1");
        Accion(2, "WoodGrab");
        // Dropping clears the carrying flag, sets the item icon to trans and sets the PickWood
        // animator parameter back to false.
        Pulsar("BackButton_P2");
        Assert.Equal("trans", Arte("ItemP2"));
        Assert.False(SingletonScript.GetInstance().GetEstaCargandoP2());
        Assert.Equal(false, Obj("Castor2").GetComponent<Animator>().parameters["PickWood"]);
    }

    [Fact]
    public void TheWorkbenchTurnsTheShapesInTheCarriedMaterialAndGivesOne()
    {
        Empezar("Level_01");
        Run("wait 4.1");
        Accion(1, "WoodGrab");
        Run("wait 8");
        Accion(2, "RockGrab");
        // Player 2's rock does not show on player 1's workbench.
        Assert.Contains("sound Cerrucho", Accion(1, "Mesa"));
        Assert.Equal("ParedMadera", Arte("Button1"));
        Assert.True(Obj("MesaMenu").activeSelf);
        // While MesaMenu is open, a full horizontal axis leaves the castor at zero speed, and the
        // back button does not drop the wood.
        Run("axis Keyboard_Horizontal_P1 1", "wait 0.04");
        Assert.Equal(0f, Obj("Castor1").GetComponent<Rigidbody2D>().velocity.x);
        Pulsar("BackButton_P1");
        Assert.Equal("Madera", Arte("ItemP1"));
        // The side buttons follow the turn on its own frame, wrapping at the ends.
        Run("hold A", "wait 0.02");
        // Button2 shows the next shape and Button3 the previous one. One A turn from ParedMadera
        // shows TechoMaderaDerecha, with ParedMadera after it and TechoMaderaCentro before it. D
        // turns back, and a second D shows ParedMaderaPuerta.
        Assert.Equal("TechoMaderaDerecha", Arte("Button1"));
        Assert.Equal("ParedMadera", Arte("Button2"));
        Assert.Equal("TechoMaderaCentro", Arte("Button3"));
        Run("release A", "wait 0.02");
        Run("hold D", "wait 0.02");
        Assert.Equal("TechoMaderaDerecha", Arte("Button3"));
        Run("release D", "wait 0.02");
        Pulsar("D");
        Assert.Equal("ParedMaderaPuerta", Arte("Button1"));
        Pulsar("ActionButton_P1");
        Assert.False(Obj("MesaMenu").activeSelf);
        Assert.Equal("ParedMaderaPuerta", Arte("ItemP1"));
        Run("wait 0.04");
        // The axis is still 1 from earlier, so once the menu is closed the castor walks again at
        // 7.
        Assert.Equal(7f, Obj("Castor1").GetComponent<Rigidbody2D>().velocity.x);

        // Castor1 parts from the workbench before Castor2 opens it. Player 2 turns with the arrow
        // keys, and the rock shapes keep the wood order: RightArrow gives ParedRocaPuerta, and two
        // LeftArrow presses give TechoRocaDerecha.
        Run("part Castor1 Mesa");
        Accion(2, "Mesa");
        Pulsar("RightArrow");
        Assert.Equal("ParedRocaPuerta", Arte("Button1"));
        Pulsar("LeftArrow");
        Pulsar("LeftArrow");
        Assert.Equal("TechoRocaDerecha", Arte("Button1"));
        Pulsar("ActionButton_P2");
        Assert.Equal("TechoRocaDerecha", Arte("ItemP2"));
    }

    [Fact]
    public void AShapeOnItsSlotBuildsItAndHappinessFollowsTheMaterial()
    {
        Empezar("Level_01");
        // Every building test here first declares a contact with Material and keeps it for the
        // whole test.
        Run("touch Castor1 Material", "touch Castor2 Material", "wait 4.1");
        Accion(1, "WoodGrab");
        Mesa(1);
        Poner(1, "Cuadro1");
        Assert.Equal("ParedMadera", Arte("Cuadro1"));
        Assert.Equal("trans", Arte("ItemP1"));
        Assert.Equal(70f, Felicidad());

        Run("wait 8");
        Accion(2, "RockGrab");
        Mesa(2, "RightArrow");
        // Cuadro1 is already built, so the rock door stays carried. Only the free Cuadro2 takes
        // it, after which happiness reads 40.
        Poner(2, "Cuadro1");
        Assert.Equal("ParedMadera", Arte("Cuadro1"));
        Assert.Equal("ParedRocaPuerta", Arte("ItemP2"));
        Poner(2, "Cuadro2");
        Assert.Equal("ParedRocaPuerta", Arte("Cuadro2"));
        Assert.Equal("trans", Arte("ItemP2"));
        Assert.Equal(40f, Felicidad());
    }

    [Fact]
    public void TheBarAndTheFaceShowHappiness()
    {
        // At level 3 the bar starts at fill 0.5. One wooden wall brings it to 0.2, under the
        // thirty mark, so the bar turns red.
        Empezar("Level_03", 3);
        Run("touch Castor1 Material", "wait 4.1");
        Assert.Equal(0.5f, Obj("Barra").GetComponent<Image>().fillAmount);
        Accion(1, "WoodGrab");
        Mesa(1);
        Poner(1, "Cuadro1");
        Image barra = Obj("Barra").GetComponent<Image>();
        Assert.Equal(0.2f, barra.fillAmount, 3);
        Assert.Equal(Color.red, barra.color);
        Assert.Equal("CaraEnojada", Arte("Caras"));
    }

    [Fact]
    public void HappinessAtZeroPlaysTheFailSoundAndLoadsGameOver()
    {
        Empezar("Level_02", 2);
        // Two rock shapes placed bring happiness to zero. The pattern then wants the FailClip
        // line, any lines after it, and finally the GameOver scene line, with the level number
        // kept at 2.
        Run("touch Castor2 Material", "wait 12.1");
        Accion(2, "RockGrab");
        Mesa(2);
        Poner(2, "Cuadro1");
        Run("wait 4");
        Accion(2, "RockGrab");
        Mesa(2, "RightArrow");
        Poner(2, "Cuadro2");
        Assert.Matches("sound FailClip\n(.*\n)*scene GameOver", Run("wait 1.1"));
        Assert.Equal(2, SingletonScript.GetInstance().GetNivel());
    }

    [Fact]
    public void BuildingEverySlotLoadsEventosWithTheNextLevel()
    {
        Empezar("Level_01");
        Run("touch Castor1 Material", "wait 4.1");
        Accion(1, "WoodGrab");
        Mesa(1);
        Poner(1, "Cuadro1");
        // The wait of 4 s brings a new WoodGrab. Both slots of Level_01 built gives VictoryClip,
        // then Eventos, and the level number moves to 2.
        Run("wait 4");
        Accion(1, "WoodGrab");
        Mesa(1, "D");
        Poner(1, "Cuadro2");
        Assert.Matches("sound VictoryClip\n(.*\n)*scene Eventos", Run("wait 1.1"));
        Assert.Equal(2, SingletonScript.GetInstance().GetNivel());
    }

    [Fact]
    public void TheBarIsGreenFromSeventyYellowFromThirtyAndRedBelow()
    {
        Empezar("Level_01");
        Manager manager = Obj("Manager").GetComponent<Manager>();
        // The limits are inclusive: 70 is green, while 69.9 and 30 are yellow. The value is
        // written straight into the manager, and one 0.02 s frame updates the bar and the face.
        foreach ((float felicidad, Color color, string cara) in new[] { (70f, Color.green, "CaraFeliz"), (69.9f, Color.yellow, "CaraNormal"), (30f, Color.yellow, "CaraNormal"), (29.9f, Color.red, "CaraEnojada") })
        {
            manager.MedidorDeFelicidad = felicidad;
            Run("wait 0.02");
            Assert.Equal(color, Obj("Barra").GetComponent<Image>().color);
            Assert.Equal(cara, Arte("Caras"));
        }
    }

    [Fact]
    public void TheClockAtZeroLosesTheLevel()
    {
        Empezar("Level_04", 4);
        // No fail sound has played by 150 s. Within the next 0.1 s it plays and the clock reads
        // 00:00.
        Assert.DoesNotContain("sound FailClip", Run("wait 150"));
        Assert.Contains("sound FailClip", Run("wait 0.1"));
        Assert.Equal("00:00", Obj("Cronometro").GetComponent<Text>().text);
        Assert.Contains("scene GameOver", Run("wait 1"));
        Assert.Equal(4, SingletonScript.GetInstance().GetNivel());
    }

    [Fact]
    public void EverySlotOfLevelFiveBuiltWinsTheGame()
    {
        Empezar("Level_05", 5);
        Sprite pared = new Sprite { name = "ParedRoca" };
        // The sprites are set directly, without building. Eight of the nine slots leave the scene
        // at Level_05, and only the ninth brings victory, with the level number back to 1.
        for (int i = 1; i <= 8; i++) Obj("Cuadro" + i).GetComponent<SpriteRenderer>().sprite = pared;
        Run("wait 1.1");
        Assert.Equal("Level_05", Engine.SceneName);
        Obj("Cuadro9").GetComponent<SpriteRenderer>().sprite = pared;
        Assert.Contains("sound VictoryClip", Run("wait 0.1"));
        Assert.Contains("scene VictoryScreen", Run("wait 1"));
        Assert.Equal(1, SingletonScript.GetInstance().GetNivel());
    }
}
