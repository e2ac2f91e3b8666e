/*
 * Shows the house picture for the current level from SingletonScript and, when Continuar is
 * invoked, plays a scene-out transition and loads that level's scene after one second. Start sets
 * both the sprite and the RectTransform size, because the house sprites differ in proportions.
 * Only levels 1 to 7 get a picture and only levels 1 to 5 load a scene; any other level leaves the
 * image as set in the scene, and Continuar then does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CasasImages : MonoBehaviour
{
    /// <summary>
    /// One sprite per level, chosen in Start by the matching level number.
    /// </summary>
    public Sprite Casa1;
    public Sprite Casa2;
    public Sprite Casa3;
    public Sprite Casa4;
    public Sprite Casa5;
    public Sprite Casa6;
    public Sprite Casa7;

    public Image ImagenCasaActual;
    private int randNumb;

    /// <summary>
    /// Object that must carry an Animator with a SceneOut trigger; it is enabled before the trigger
    /// fires so the animation can play.
    /// </summary>
    public GameObject transitionAnim;


    void Start()
    {
        if (SingletonScript.GetInstance().GetNivel() == 1)
        {
            this.ImagenCasaActual.sprite = Casa1;
            // Each branch resizes the image to that sprite's dimensions; levels 3 and 4 share one
            // size and levels 5 to 7 share another.
            this.ImagenCasaActual.rectTransform.sizeDelta = new Vector2(159.3f, 195.4f);
        }
        else if (SingletonScript.GetInstance().GetNivel() == 2)
        {
            this.ImagenCasaActual.sprite = Casa2;
            this.ImagenCasaActual.rectTransform.sizeDelta = new Vector2(232.6f, 242.7f);
        }
        else if (SingletonScript.GetInstance().GetNivel() == 3)
        {
            this.ImagenCasaActual.sprite = Casa3;
            this.ImagenCasaActual.rectTransform.sizeDelta = new Vector2(216.1f, 299.5f);
        }
        else if (SingletonScript.GetInstance().GetNivel() == 4)
        {
            this.ImagenCasaActual.sprite = Casa4;
            this.ImagenCasaActual.rectTransform.sizeDelta = new Vector2(216.1f, 299.5f);
        }
        else if (SingletonScript.GetInstance().GetNivel() == 5)
        {
            this.ImagenCasaActual.sprite = Casa5;
            this.ImagenCasaActual.rectTransform.sizeDelta = new Vector2(294.1f, 299.5f);
        }
        else if (SingletonScript.GetInstance().GetNivel() == 6)
        {
            this.ImagenCasaActual.sprite = Casa6;
            this.ImagenCasaActual.rectTransform.sizeDelta = new Vector2(294.1f, 299.5f);
        }
        else if (SingletonScript.GetInstance().GetNivel() == 7)
        {
            this.ImagenCasaActual.sprite = Casa7;
            this.ImagenCasaActual.rectTransform.sizeDelta = new Vector2(294.1f, 299.5f);
        }

        
      
    }

    public void Continuar()
    {
        // Levels 6 and 7 have no branch here, so the button has no effect on them.
        if (SingletonScript.GetInstance().GetNivel() == 1)
        {
            this.transitionAnim.gameObject.SetActive(true);
            this.transitionAnim.GetComponent<Animator>().SetTrigger("SceneOut");
            StartCoroutine(LoadScene("Level_01"));
        }
        else if (SingletonScript.GetInstance().GetNivel() == 2)
        {
            this.transitionAnim.gameObject.SetActive(true);
            this.transitionAnim.GetComponent<Animator>().SetTrigger("SceneOut");
            StartCoroutine(LoadScene("Level_02"));
        }
        else if(SingletonScript.GetInstance().GetNivel() == 3)
        {
            this.transitionAnim.gameObject.SetActive(true);
            this.transitionAnim.GetComponent<Animator>().SetTrigger("SceneOut");
            StartCoroutine(LoadScene("Level_03"));

        }
        else if (SingletonScript.GetInstance().GetNivel() == 4)
        {
            this.transitionAnim.gameObject.SetActive(true);
            this.transitionAnim.GetComponent<Animator>().SetTrigger("SceneOut");
            StartCoroutine(LoadScene("Level_04"));

        }
        else if (SingletonScript.GetInstance().GetNivel() == 5)
        {
            this.transitionAnim.gameObject.SetActive(true);
            this.transitionAnim.GetComponent<Animator>().SetTrigger("SceneOut");
            StartCoroutine(LoadScene("Level_05"));

        }

    }

    IEnumerator LoadScene(string sceneName)
    {
        // The one-second wait gives the SceneOut animation time to play before the current scene
        // is replaced.
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(sceneName);
    }
}
