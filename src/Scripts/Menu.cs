/*
 * Button handlers for the menu scenes: start the game with a one-second fade into "Eventos",
 * return to "Menu" with the level reset to 1, reload the current level's scene, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Menu : MonoBehaviour
{
    public GameObject transitionAnim;

    public void ChangeScene()
    {
        transitionAnim.gameObject.SetActive(true);
        transitionAnim.GetComponent<Animator>().SetTrigger("SceneOut");
        StartCoroutine(LoadScene("Eventos"));
    }

    IEnumerator LoadScene(string sceneName)
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(sceneName);
    }

    public void ChangeToMenu()
    {
        SceneManager.LoadScene("Menu");
        SingletonScript.GetInstance().SetNivel(1);
    }

    public void RetryCurrentLevel()
    {
        // The scene name is built from the stored level, so level 3 loads "Level_03".
        SceneManager.LoadScene("Level_0" + SingletonScript.GetInstance().GetNivel());
    }

    public void QuitGame()
    {
        Debug.Log("Monstruo Administrado");
        Application.Quit();
    }
}
