/*
 * Drives the pause menu from the isPaused flag. Every frame it shows or hides the canvas and sets
 * Time.timeScale to 0 or 1. The Pause button flips the flag, and the new state takes effect on the
 * next frame. Resume clears the flag. ChangeScene plays an exit animation, then loads the Menu
 * scene after one second and sets the level in the shared singleton to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public string mainMenu;

    public bool isPaused;

    public GameObject pauseMenuCanvas;

    public GameObject transitionAnim;

    // Update is called once per frame
    void Update()
    {
        if (isPaused)
        {
            pauseMenuCanvas.SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            pauseMenuCanvas.SetActive(false);
            Time.timeScale = 1f;
        }

        // The toggle comes after the apply step, so a press shows its result one frame later.
        if (Input.GetButtonDown("Pause"))
        {
            isPaused = !isPaused;
        }
    }

    public void Resume()
    {
        isPaused = false;
    }

    public void ChangeScene()
    {
        // The pause is cleared first. Update then sets timeScale back to 1, which WaitForSeconds
        // needs, because it counts scaled time and would not finish while timeScale is 0.
        isPaused = false;

        transitionAnim.gameObject.SetActive(true);
        transitionAnim.GetComponent<Animator>().SetTrigger("SceneOut");

        StartCoroutine(LoadScene("Menu"));

        // Runs right away, before the delayed scene load.
        SingletonScript.GetInstance().SetNivel(1);
    }

    private IEnumerator LoadScene(string sceneName)
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(sceneName);
    }
}
