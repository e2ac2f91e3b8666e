/*
 * Checks the moment-to-moment rules of a level scene, all on Level_01: pause, the countdown clock,
 * walking, jumping, the ladder, the death zone, the sawmill's pieces and the river. Each test
 * starts a new game with Empezar. Run commands then set axes, hold buttons, move objects and
 * declare or end contacts. The helpers read a velocity, an animator parameter or the clock text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class LevelTests
{
    static Vector2 Velocidad(string nombre) => Obj(nombre).GetComponent<Rigidbody2D>().velocity;
    /// <summary>
    /// GetValueOrDefault gives null for a parameter the animator never set, which the ladder test's
    /// Assert.Null relies on.
    /// </summary>
    static object Anim(string nombre, string parametro) => Obj(nombre).GetComponent<Animator>().parameters.GetValueOrDefault(parametro);
    static string Reloj() => Obj("Cronometro").GetComponent<Text>().text;

    [Fact]
    public void PauseFreezesTheGameAndTheMenuResumesOrLeaves()
    {
        Empezar("Level_01", 3);
        // Holding Pause for 0.04 s shows PauseCanvas and sets timeScale to 0. The clock then holds
        // over 3 s, and a second press reverses both.
        Run("hold Pause", "wait 0.04", "release Pause");
        Assert.True(Obj("PauseCanvas").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        string reloj = Reloj();
        Run("wait 3");
        Assert.Equal(reloj, Reloj());
        Run("hold Pause", "wait 0.04", "release Pause");
        Assert.False(Obj("PauseCanvas").activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Run("hold Pause", "wait 0.04", "release Pause", "click PauseMenu Resume", "wait 0.02");
        Assert.False(Obj("PauseCanvas").activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // ChangeScene from the pause menu puts the level number back to 1, and Menu loads within
        // 1.1 s.
        Run("click PauseMenu ChangeScene");
        Assert.Equal(1, SingletonScript.GetInstance().GetNivel());
        Assert.Contains("scene Menu", Run("wait 1.1"));
    }

    [Fact]
    public void TheClockCountsDownFromTwoThirtyAndStopsResumesAndResets()
    {
        Empezar("Level_01");
        Run("click Manager Reiniciar");
        Assert.Equal("02:30", Reloj());
        // The clock drops fractions of a second: 150 - 10.5 = 139.5 reads 02:19. Pausar holds it
        // for 5 s. One more second after Continuar gives 138.5, which reads 02:18.
        Run("wait 10.5");
        Assert.Equal("02:19", Reloj());
        Run("click Manager Pausar", "wait 5");
        Assert.Equal("02:19", Reloj());
        Run("click Manager Continuar", "wait 1");
        Assert.Equal("02:18", Reloj());
        Run("click Manager Reiniciar");
        Assert.Equal("02:30", Reloj());
    }

    [Fact]
    public void EachPlayerWalksWithItsOwnAxesAndTurns()
    {
        Empezar("Level_01");
        // Speed is 7 times the clamped axis sum. Keyboard 1 plus joystick 0.5 still gives 7, and a
        // joystick at -0.5 gives -3.5. Moving left turns a castor to 180 about y.
        Run("axis Keyboard_Horizontal_P1 1", "axis L_Joystick_P1 0.5", "wait 0.04");
        Assert.Equal(7f, Velocidad("Castor1").x);
        Assert.Equal(0f, Velocidad("Castor2").x);
        Assert.Equal(0f, Obj("Castor1").transform.eulerAngles.y);

        Run("axis Keyboard_Horizontal_P1 -1", "axis L_Joystick_P1 0", "axis L_Joystick_P2 -0.5", "wait 0.04");
        Assert.Equal(-7f, Velocidad("Castor1").x);
        Assert.Equal(180f, Obj("Castor1").transform.eulerAngles.y);
        Assert.Equal(-3.5f, Velocidad("Castor2").x);
        Assert.Equal(180f, Obj("Castor2").transform.eulerAngles.y);
    }

    [Fact]
    public void TheJumpButtonJumpsFromTheFloorOrTheOtherCastorButNotInTheAir()
    {
        Empezar("Level_01");
        // From the start a jump sets y speed to 14. Moved to (-3, 3), Castor2 gets no jump and is
        // falling, while at (-6, -1) its jump gives 14.
        Run("hold JumpButton_P1", "wait 0.04", "release JumpButton_P1");
        Assert.Equal(14f, Velocidad("Castor1").y);
        Assert.Equal(true, Anim("Castor1", "Jumped"));

        Run("move Castor2 -3 3", "hold JumpButton_P2", "wait 0.04", "release JumpButton_P2");
        Assert.True(Velocidad("Castor2").y < 0);

        Run("move Castor2 -6 -1", "hold JumpButton_P2", "wait 0.04", "release JumpButton_P2");
        Assert.Equal(14f, Velocidad("Castor2").y);
    }

    [Fact]
    public void FacingTheLadderPushesItStandingOnItIsGroundAndLeavingStopsIt()
    {
        Empezar("Level_01");
        // Stepping left one frame and then stopping, still touching the ladder, leaves Pushing
        // never set. Pushing becomes true only once the axis points right.
        Run("move Castor1 1 -2.7", "axis Keyboard_Horizontal_P1 -1", "wait 0.04", "axis Keyboard_Horizontal_P1 0", "touch Castor1 Ladder", "wait 0.1");
        Assert.Null(Anim("Castor1", "Pushing"));
        Run("axis Keyboard_Horizontal_P1 1", "wait 0.04");
        Assert.Equal(true, Anim("Castor1", "Pushing"));

        Obj("Ladder").GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
        // Parting from the ladder sets Pushing to false and stops the x speed that was given to
        // the ladder just above.
        Run("part Castor1 Ladder", "wait 0.04");
        Assert.Equal(false, Anim("Castor1", "Pushing"));
        Assert.Equal(0f, Velocidad("Ladder").x);

        // Touching the ladder from (2, -1.6) writes Is On Ladder, sets Grounded and lets the
        // castor jump at 14.
        Assert.Contains("Is On Ladder", Run("move Castor1 2 -1.6", "touch Castor1 Ladder", "wait 0.04"));
        Assert.Equal(true, Anim("Castor1", "Grounded"));
        Run("hold JumpButton_P1", "wait 0.04");
        Assert.Equal(14f, Velocidad("Castor1").y);
    }

    [Fact]
    public void TheDeathZoneSendsTheCastorBackFrozenAndBlinking()
    {
        Empezar("Level_01");
        // The castor sits at Respawn with alpha 0, and alpha is back to 1 after 0.1 s. It ignores
        // the axis until somewhere between 1.94 and 2.04 s after the contact (0.02 + 0.02 + 0.1 +
        // 1.8, then + 0.1).
        Run("move Castor1 0 -9", "touch Castor1 DeathZone", "wait 0.02", "axis Keyboard_Horizontal_P1 1", "wait 0.02");
        Assert.Equal(Obj("Respawn").transform.position, Obj("Castor1").transform.position);
        Assert.Equal(0f, Velocidad("Castor1").x);
        Assert.Equal(0f, Obj("Castor1").GetComponent<SpriteRenderer>().color.a);
        Run("wait 0.1");
        Assert.Equal(1f, Obj("Castor1").GetComponent<SpriteRenderer>().color.a);
        Run("wait 1.8");
        Assert.Equal(0f, Velocidad("Castor1").x);
        Run("wait 0.1");
        Assert.Equal(7f, Velocidad("Castor1").x);
    }

    [Fact]
    public void TheSawmillSendsAPieceEveryFourSecondsThatSlidesThenDriftsDownTheRiver()
    {
        Empezar("Level_01");
        // No clone exists at 3.9 s, and a Wood(Clone) does at 4.1 s, with x at 9 - 2 × 0.1 = 8.8
        // to two places. By 12.1 s the clones are wood, wood, rock, in that order.
        Run("wait 3.9");
        Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("(Clone)"));
        Run("wait 0.2");
        Transform pieza = Obj("Wood(Clone)").transform;
        Assert.Equal(9 - 2 * 0.1f, pieza.position.x, 2);
        Run("wait 8");
        Assert.Equal(new[] { "Wood(Clone)", "Wood(Clone)", "Rock(Clone)" }, Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name));

        // Contact with Aserradero makes the piece Dynamic. 0.6 s after parting it is Kinematic,
        // and over the next second x stays put while y falls 0.1.
        Run("touch Wood(Clone) Aserradero", "wait 0.1");
        Assert.Equal(RigidbodyType2D.Dynamic, pieza.GetComponent<Rigidbody2D>().bodyType);
        Run("part Wood(Clone) Aserradero", "wait 0.6");
        Assert.Equal(RigidbodyType2D.Kinematic, pieza.GetComponent<Rigidbody2D>().bodyType);
        Vector3 antes = pieza.position;
        Run("wait 1");
        Assert.Equal(antes.x, pieza.position.x);
        Assert.Equal(antes.y - 0.1f, pieza.position.y, 3);
    }

    [Fact]
    public void TheRiverRoarsShowsTheCrocodileAndPushesTheFrozenCastorBack()
    {
        Empezar("Level_01");
        // The x speed is -20 even with the axis at +1. It stays -20 after the crocodile is gone,
        // 0.4 s later.
        string salida = Run("touch Castor2 River", "axis Keyboard_Horizontal_P2 1", "wait 0.04");
        Assert.Contains("sound Rugido", salida);
        Assert.True(Obj("Crocodile(Clone)").activeInHierarchy);
        Assert.Equal(-20f, Velocidad("Castor2").x, 3);
        Run("wait 0.4");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Crocodile(Clone)");
        Assert.Equal(-20f, Velocidad("Castor2").x, 3);
    }
}
