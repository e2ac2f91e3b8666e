/*
 * Checks the scenes outside the levels: the Menu's comic and play button, the Eventos screen for
 * each level, and the GameOver and VictoryScreen buttons. Scene loads are read from Run's output,
 * and the level number from SingletonScript.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class MenuTests
{
    [Fact]
    public void TheComicGivesWayToTheMenuPanelAtEightSeconds()
    {
        Empezar("Menu");
        // The comic is still up at 7.9 s, and PanelMenu has replaced it by 8.1 s.
        Run("wait 7.9");
        Assert.True(Obj("Comic").activeSelf);
        Assert.False(Obj("PanelMenu").activeSelf);
        Run("wait 0.2");
        Assert.False(Obj("Comic").activeSelf);
        Assert.True(Obj("PanelMenu").activeSelf);
    }

    [Fact]
    public void PlayFadesOutAndLoadsEventosAfterOneSecond()
    {
        Empezar("Menu");
        // Play fires the SceneOut trigger, but the scene is still Menu 0.9 s later. Eventos loads
        // within the next 0.2 s.
        Run("wait 8.1", "click PanelMenu ChangeScene", "wait 0.9");
        Assert.Equal("trigger", Obj("Transition").GetComponent<Animator>().parameters["SceneOut"]);
        Assert.Equal("Menu", Engine.SceneName);
        Assert.Contains("scene Eventos", Run("wait 0.2"));
    }

    [Theory]
    [InlineData(1, "Casa1", 159.3f, 195.4f)]
    [InlineData(3, "Casa3", 216.1f, 299.5f)]
    public void EventosShowsTheLevelsHouseAndContinuarLoadsTheLevel(int nivel, string casa, float ancho, float alto)
    {
        // The level number picks the house sprite and its size, so level 3 shows Casa3 at 216.1 by
        // 299.5.
        Empezar("Eventos", nivel);
        UnityEngine.UI.Image imagen = Obj("CasaActual").GetComponent<UnityEngine.UI.Image>();
        Assert.Equal(casa, imagen.sprite.name);
        Assert.Equal(new Vector2(ancho, alto), imagen.rectTransform.sizeDelta);
        Run("click Casas Continuar", "wait 0.9");
        Assert.Equal("Eventos", Engine.SceneName);
        Assert.Contains("scene Level_0" + nivel, Run("wait 0.2"));
    }

    [Fact]
    public void EndScreensRetryTheLevelGoToTheMenuOrQuit()
    {
        Empezar("GameOver", 2);
        // Retry keeps level 2 and reloads Level_02, while ChangeToMenu resets the level number to
        // 1. QuitGame writes exactly that one line and ends the engine.
        Assert.Contains("scene Level_02", Run("click Menu RetryCurrentLevel", "wait 0.02"));
        Assert.Equal(2, SingletonScript.GetInstance().GetNivel());

        Empezar("GameOver", 2);
        Assert.Contains("scene Menu", Run("click Menu ChangeToMenu", "wait 0.02"));
        Assert.Equal(1, SingletonScript.GetInstance().GetNivel());

        Empezar("VictoryScreen");
        Assert.Equal("Monstruo Administrado\n", Run("click Menu QuitGame", "wait 1"));
        Assert.True(Engine.Ended);
    }
}
