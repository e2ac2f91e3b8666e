/*
 * Shows the opening comic for eight seconds after the scene starts, then hides it and shows the
 * menu panel.
 */
using UnityEngine;
using System.Collections;

public class Comic : MonoBehaviour
{
    public GameObject ComicInicio;
    public GameObject PanelMenu;

    private void Start()
    {
        StartCoroutine(ComicVanish());
    }

    IEnumerator ComicVanish()
    {
        yield return new WaitForSeconds(8);

        ComicInicio.SetActive(false);
        PanelMenu.SetActive(true);
    }
}
