/*
 * Runs player two's building actions while this object's trigger overlaps others. Update tracks
 * whether action button 2 is held and checks for a drop each frame, while OnTriggerStay2D records
 * the touched wall or roof slot, tries to build there, picks up wood or rock, opens the workbench,
 * and records the material type a slot requires. All carried-item state lives in the
 * SingletonScript instance, which other scripts share. Placing a piece scores it on the Manager's
 * happiness meter before that carried state is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColisionesCastor2 : MonoBehaviour
{
    /// <summary>
    /// Wood sprites put on a slot for plain walls, door walls, window walls and left, centre and
    /// right roof pieces when the carried construction material is wood.
    /// </summary>
    public Sprite ParedDeMadera;
    public Sprite ParedMaderaConPuerta;
    public Sprite ParedMaderaVentana;
    public Sprite TechoIzquierdaSprite;
    public Sprite TechoCentralSprite;
    public Sprite TechoDerechaSprite;
    /// <summary>
    /// Its MedidorDeFelicidad is raised or lowered on each placement, and Barra is refilled from
    /// it.
    /// </summary>
    public Manager Felicidad;
    public Image Barra;

    /// <summary>
    /// Set on the frame action button 2 goes down and cleared on the frame it comes up, so trigger
    /// callbacks in between see the button as held.
    /// </summary>
    private bool Button2Pressed;

    /// <summary>
    /// Rock counterparts of the wood sprites, used when the carried construction material is rock.
    /// </summary>
    public Sprite ParedRoca;
    public Sprite ParedRocaConPuerta;
    public Sprite ParedRocaVentana;

    public Sprite TechoRocaIzq;
    public Sprite TechoRocaCen;
    public Sprite TechoRocaDer;

    /// <summary>
    /// MenuMesaTrabajo is shown when the workbench opens; IniciarMesaTrabajo holds the
    /// MenuMesaTrabajo component whose NumObjeto is reset to 0 first.
    /// </summary>
    public GameObject MenuMesaTrabajo;
    public GameObject IniciarMesaTrabajo;

    /// <summary>
    /// HUD slot for what player two carries: Madera or Roca after a pickup, trans once the hands
    /// are empty.
    /// </summary>
    public Image ItemP2;
    public Sprite Madera;
    public Sprite Roca;
    public Sprite trans;

    public AudioSource Audio;
    public AudioClip Cerrucho;

    /// <summary>
    /// Prefab spawned at the player's position on every placement.
    /// </summary>
    public GameObject buildParticles;

    void Update()
    {
        // InputManager only reports the frames where the button changes, so the held state has to
        // be kept here from the down and up edges.
        if (InputManager.ActionButtonDown(2))
        {
            Button2Pressed = true;
        }
        else if (InputManager.ActionButtonUp(2))
        {
            Button2Pressed = false;
        }

        // Checked every frame because BackButton is true only on the frame it is pressed.
        TirarObjeto();
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // The touched slot's tag becomes the needed material. Construir builds only when this
        // value equals the obtained material stored in the singleton.
        if (other.CompareTag(MyTags.PARED_NORMAL))
        {
            SingletonScript.GetInstance().SetMaterialNecesitadoP2(MyTags.PARED_NORMAL);
        }
        else if (other.CompareTag(MyTags.PARED_CON_PUERTA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitadoP2(MyTags.PARED_CON_PUERTA);
        }
        else if (other.CompareTag(MyTags.PARED_CON_VENTANA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitadoP2(MyTags.PARED_CON_VENTANA);
        }

        else if (other.CompareTag(MyTags.TECHO_IZQUIERDA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitadoP2(MyTags.TECHO_IZQUIERDA);
        }
        else if (other.CompareTag(MyTags.TECHO_CENTRO))
        {
            SingletonScript.GetInstance().SetMaterialNecesitadoP2(MyTags.TECHO_CENTRO);
        }
        else if (other.CompareTag(MyTags.TECHO_DERECHA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitadoP2(MyTags.TECHO_DERECHA);
        }

        // Runs before the pickups below, so a material picked up in this same callback is not
        // placed until a later one.
        Construir(other);

        // A pickup needs empty hands and the button held. The wood object stays in the scene, and
        // the construction material is set alongside the obtained one.
        if (other.CompareTag(MyTags.MATERIAL_MADERA) && !SingletonScript.GetInstance().GetEstaCargandoP2() && Button2Pressed == true)
        {
            Debug.Log("Tomando Madera");
            ItemP2.sprite = Madera;
            SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.MATERIAL_MADERA);
            SingletonScript.GetInstance().SetMaterialConstruccionP2(MyTags.MATERIAL_CONSTRUCCION_MADERA);
            SingletonScript.GetInstance().SetEstaCargandoP2(true);
        }

        else if (other.CompareTag(MyTags.MATERIAL_ROCA) && !SingletonScript.GetInstance().GetEstaCargandoP2() && Button2Pressed == true)
        {
            // Rock, unlike wood, is removed from the scene when picked up.
            Destroy(other.gameObject);
            SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.MATERIAL_ROCA);
            SingletonScript.GetInstance().SetMaterialConstruccionP2(MyTags.MATERIAL_CONSTRUCCION_ROCA);
            ItemP2.sprite = Roca;
            SingletonScript.GetInstance().SetEstaCargandoP2(true);
        }

        // The two workbench branches are the same except for the carried material. The table opens
        // only if the player carries wood or rock, holds the button, and the table is not already
        // active.
        if (other.CompareTag(MyTags.MESA_TRABAJO) && SingletonScript.GetInstance().GetEstaCargandoP2() == true && SingletonScript.GetInstance().GetMaterialObtenidoP2() == MyTags.MATERIAL_MADERA && Button2Pressed == true && SingletonScript.GetInstance().GetMesaActivada() == false)
        {
            // Zeroing castorSpeed holds the player in place while the menu is open.
            GetComponent<CastorScript>().castorSpeed = 0;
            IniciarMesaTrabajo.GetComponent<MenuMesaTrabajo>().NumObjeto = 0;
            SingletonScript.GetInstance().SetMesaActivada(true);
            // Marking player 2 as the table user also blocks TirarObjeto from dropping the item
            // during crafting.
            SingletonScript.GetInstance().SetActivePlayerUsingTable(2);
            MenuMesaTrabajo.SetActive(true);
            Audio.PlayOneShot(Cerrucho, 0.5f);
        }

        else if (other.CompareTag(MyTags.MESA_TRABAJO) && SingletonScript.GetInstance().GetEstaCargandoP2() == true && SingletonScript.GetInstance().GetMaterialObtenidoP2() == MyTags.MATERIAL_ROCA && Button2Pressed == true && SingletonScript.GetInstance().GetMesaActivada() == false)
        {
            GetComponent<CastorScript>().castorSpeed = 0;
            IniciarMesaTrabajo.GetComponent<MenuMesaTrabajo>().NumObjeto = 0;
            SingletonScript.GetInstance().SetMesaActivada(true);
            SingletonScript.GetInstance().SetActivePlayerUsingTable(2);
            MenuMesaTrabajo.SetActive(true);
            Audio.PlayOneShot(Cerrucho, 0.5f);
        }

        // Touching an object tagged with a construction material records the type that
        // ComprobarMaterial compares against.
        if (other.CompareTag(MyTags.MATERIAL_CONSTRUCCION_MADERA))
        {
            SingletonScript.GetInstance().SetTipoDeMaterialRequerido(MyTags.MATERIAL_CONSTRUCCION_MADERA);
            Debug.Log("Tipo de matrial: " + SingletonScript.GetInstance().GetTipoDeMaterialRequerido());
        }
        else if (other.CompareTag(MyTags.MATERIAL_CONSTRUCCION_ROCA))
        {
            SingletonScript.GetInstance().SetTipoDeMaterialRequerido(MyTags.MATERIAL_CONSTRUCCION_ROCA);
            Debug.Log("Tipo de matrial: " + SingletonScript.GetInstance().GetTipoDeMaterialRequerido());
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any trigger empties the needed material. Construir then matches no slot until
        // another slot is overlapped.
        SingletonScript.GetInstance().SetMaterialNecesitadoP2(string.Empty);
    }

    /// <summary>
    /// Adds 20 when the carried construction material matches the required type and subtracts 30
    /// otherwise. The bar fill is meter over maximum, so 50 + 20 = 70 out of 100 gives 0.7, while
    /// 20 - 30 = -10 reaches the loss condition that Manager checks.
    /// </summary>
    private void ComprobarMaterial()
    {
        if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == SingletonScript.GetInstance().GetTipoDeMaterialRequerido())
        {
            Felicidad.MedidorDeFelicidad += 20;
            Barra.fillAmount = Felicidad.MedidorDeFelicidad / Felicidad.FelicidadMaxima;
        }
        else if (SingletonScript.GetInstance().GetMaterialConstruccionP2() != SingletonScript.GetInstance().GetTipoDeMaterialRequerido())
        {
            Felicidad.MedidorDeFelicidad -= 30;
            Barra.fillAmount = Felicidad.MedidorDeFelicidad / Felicidad.FelicidadMaxima;
        }
    }

    /// <summary>
    /// Works only while the player is grounded. Each branch needs an object not named "Material",
    /// the needed material equal to the obtained one, the button held, and one specific slot tag.
    /// The construction material then picks the wood or rock sprite for that slot.
    /// </summary>
    private void Construir(Collider2D other)
    {
        if (GetComponent<CastorScript>().isGrounded)
        {
            if (other.name != "Material" &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == SingletonScript.GetInstance().GetMaterialObtenidoP2() &&
                Button2Pressed == true &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == MyTags.PARED_NORMAL)
            {
                // If the construction material is neither wood nor rock, no sprite changes and the
                // carried item is kept.
                if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedDeMadera;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedRoca;
                    PonerObjeto();
                }
            }

            else if (other.name != "Material" &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == SingletonScript.GetInstance().GetMaterialObtenidoP2() &&
                Button2Pressed == true &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == MyTags.PARED_CON_PUERTA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedMaderaConPuerta;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedRocaConPuerta;
                    PonerObjeto();
                }
            }

            else if (SingletonScript.GetInstance().GetMaterialNecesitadoP2() == SingletonScript.GetInstance().GetMaterialObtenidoP2() &&
                Button2Pressed == true &&
                other.name != "Material" &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == MyTags.PARED_CON_VENTANA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedMaderaVentana;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedRocaVentana;
                    PonerObjeto();
                }
            }

            else if (SingletonScript.GetInstance().GetMaterialNecesitadoP2() == SingletonScript.GetInstance().GetMaterialObtenidoP2() &&
                Button2Pressed == true &&
                other.name != "Material" &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == MyTags.TECHO_IZQUIERDA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoIzquierdaSprite;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoRocaIzq;
                    PonerObjeto();
                }
            }

            else if (SingletonScript.GetInstance().GetMaterialNecesitadoP2() == SingletonScript.GetInstance().GetMaterialObtenidoP2() &&
                Button2Pressed == true &&
                other.name != "Material" &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == MyTags.TECHO_CENTRO)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoCentralSprite;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoRocaCen;
                    PonerObjeto();
                }
            }

            else if (SingletonScript.GetInstance().GetMaterialNecesitadoP2() == SingletonScript.GetInstance().GetMaterialObtenidoP2() &&
                Button2Pressed == true &&
                other.name != "Material" &&
                SingletonScript.GetInstance().GetMaterialNecesitadoP2() == MyTags.TECHO_DERECHA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoDerechaSprite;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP2() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoRocaDer;
                    PonerObjeto();
                }
            }
        }
    }

    /// <summary>
    /// Pressing back as player 2 while carrying, and while not using the table, throws the item
    /// away. It clears the same state as PonerObjeto but does no scoring and spawns no particles.
    /// </summary>
    private void TirarObjeto()
    {
        if (InputManager.BackButton(2) &&
            SingletonScript.GetInstance().GetEstaCargandoP2() == true &&
            SingletonScript.GetInstance().GetActivePlayerUsingTable() != 2)
        {
            GetComponent<Animator>().SetBool("PickWood", false);
            SingletonScript.GetInstance().SetTirarObjeto(false);
            ItemP2.sprite = trans;
            SingletonScript.GetInstance().SetEstaCargandoP2(false);
            // Carried material strings are reset to a single space, not to an empty string.
            SingletonScript.GetInstance().SetMaterialObtenidoP2(" ");
            SingletonScript.GetInstance().SetMaterialConstruccionP2(" ");
        }
    }

    /// <summary>
    /// Placement: scoring has to run first because ComprobarMaterial reads the construction
    /// material that the last line overwrites.
    /// </summary>
    private void PonerObjeto()
    {
        ComprobarMaterial();

        Instantiate(buildParticles, transform.position, Quaternion.identity);

        GetComponent<Animator>().SetBool("PickWood", false);
        SingletonScript.GetInstance().SetTirarObjeto(false);
        ItemP2.sprite = trans;
        SingletonScript.GetInstance().SetEstaCargandoP2(false);
        SingletonScript.GetInstance().SetMaterialObtenidoP2(" ");
        SingletonScript.GetInstance().SetMaterialConstruccionP2(" ");
    }
}
