/*
 * Handles player 1's building loop on the beaver: picking up wood or rock, opening the workbench
 * menu, placing parts on wall and roof slots, and dropping what is carried. Shared state lives in
 * SingletonScript, so the trigger callbacks write the slot tag being touched, the material held
 * and the required material type, and Construir and ComprobarMaterial read them back. Input is
 * read for player 1 only. Update latches the action button and handles dropping; OnTriggerStay2D
 * runs every physics step while overlapping and does the rest, in an order its checks rely on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColisionesCastor : MonoBehaviour
{
    /// <summary>
    /// Finished-part sprites for each slot kind, one wood and one rock variant; Construir swaps the
    /// touched slot's sprite to one of them.
    /// </summary>
    public Sprite ParedDeMadera;
    public Sprite ParedMaderaConPuerta;
    public Sprite ParedMaderaVentana;
    public Sprite TechoIzquierdaSprite;
    public Sprite TechoCentralSprite;
    public Sprite TechoDerechaSprite;
    public Sprite ParedRoca;
    public Sprite ParedRocaConPuerta;
    public Sprite ParedRocaVentana;
    public Sprite TechoRocaIzq;
    public Sprite TechoRocaCen;
    public Sprite TechoRocaDer;


    /// <summary>
    /// Workbench menu panel shown when player 1 starts crafting.
    /// </summary>
    public GameObject MenuMesaTrabajo;
    /// <summary>
    /// Object holding the MenuMesaTrabajo component whose NumObjeto is reset to 0 each time the
    /// menu opens.
    /// </summary>
    public GameObject IniciarMesaTrabajo;

    /// <summary>
    /// True from the frame the action button goes down until the frame it goes up, so it means the
    /// button is held.
    /// </summary>
    private bool Button1Pressed;
    /// <summary>
    /// Happiness meter that ComprobarMaterial raises or lowers; Barra shows it as a fill fraction.
    /// </summary>
    public Manager Felicidad;
    public Image Barra;
    /// <summary>
    /// HUD slot showing what player 1 carries: Madera or Roca when loaded, trans after placing or
    /// dropping.
    /// </summary>
    public Image ItemP1;
    public Sprite Madera;
    public Sprite Roca;
    public Sprite trans;
    /// <summary>
    /// Plays Cerrucho once at half volume when the workbench opens.
    /// </summary>
    public AudioSource Audio;
    public AudioClip Cerrucho;

    /// <summary>
    /// Particle prefab spawned at the player's position on each placed part.
    /// </summary>
    public GameObject buildParticles;

    
  
    // Update is called once per frame
    void Update()
    {
        if (InputManager.ActionButtonDown(1))
        {
            Button1Pressed = true;
        }
        else if (InputManager.ActionButtonUp(1))
        {
            Button1Pressed = false;
        }
          
        // Dropping is polled every frame rather than in a trigger callback, so it works anywhere
        // in the level.
        TirarObjeto();

    }


    public Sprite aux;
    
    /// <summary>
    /// Runs each physics step while this collider overlaps a trigger. The slot tag is stored first
    /// so Construir, called next, compares against the slot being touched now; pick-up, workbench
    /// and material-type checks follow.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        
        if (other.CompareTag(MyTags.PARED_NORMAL))
        {
            SingletonScript.GetInstance().SetMaterialNecesitado(MyTags.PARED_NORMAL);
        }
        else if (other.CompareTag(MyTags.PARED_CON_PUERTA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitado(MyTags.PARED_CON_PUERTA);
        }
        else if (other.CompareTag(MyTags.PARED_CON_VENTANA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitado(MyTags.PARED_CON_VENTANA);
        }
        else if(other.CompareTag(MyTags.TECHO_IZQUIERDA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitado(MyTags.TECHO_IZQUIERDA);
        }
        else if (other.CompareTag(MyTags.TECHO_CENTRO))
        {
            SingletonScript.GetInstance().SetMaterialNecesitado(MyTags.TECHO_CENTRO);
        }
        else if (other.CompareTag(MyTags.TECHO_DERECHA))
        {
            SingletonScript.GetInstance().SetMaterialNecesitado(MyTags.TECHO_DERECHA);
        }

        // Construir acts on the stored slot tag rather than on other's tag, and changes other's
        // sprite.
        Construir(other);
       
        // Picking up needs an empty hand and the held button; the carried state then blocks a
        // second pick-up until the load is placed or dropped. Wood and rock record both the raw
        // material tag and the construction type used for scoring.
        if (other.CompareTag(MyTags.MATERIAL_MADERA) && SingletonScript.GetInstance().GetEstaCargando() == false && Button1Pressed == true)
        {
            ItemP1.sprite = Madera;
            SingletonScript.GetInstance().SetMaterialObtenido(MyTags.MATERIAL_MADERA);
            SingletonScript.GetInstance().SetMaterialConstruccionP1(MyTags.MATERIAL_CONSTRUCCION_MADERA);
            SingletonScript.GetInstance().SetEstaCargando(true);
        }
        else if(other.CompareTag(MyTags.MATERIAL_ROCA) && SingletonScript.GetInstance().GetEstaCargando() == false && Button1Pressed == true)
        {
            ItemP1.sprite = Roca;
            SingletonScript.GetInstance().SetMaterialObtenido(MyTags.MATERIAL_ROCA);
            SingletonScript.GetInstance().SetMaterialConstruccionP1(MyTags.MATERIAL_CONSTRUCCION_ROCA);
            SingletonScript.GetInstance().SetEstaCargando(true);
        }


        

        // The workbench opens only while carrying, with the button held, and if the table is not
        // already active; both material branches do the same steps.
        if (other.CompareTag(MyTags.MESA_TRABAJO) && SingletonScript.GetInstance().GetEstaCargando() == true)
        {
            if(SingletonScript.GetInstance().GetMaterialObtenido() == MyTags.MATERIAL_MADERA && Button1Pressed == true)
            {
                if (SingletonScript.GetInstance().GetMesaActivada() == false) {

                    // Setting castorSpeed to 0 keeps this beaver in place while the menu is open.
                    gameObject.GetComponent<CastorScript>().castorSpeed = 0;
                    IniciarMesaTrabajo.GetComponent<MenuMesaTrabajo>().NumObjeto = 0;
                    SingletonScript.GetInstance().SetMesaActivada(true);
                    // Marks player 1 as the table user, which also stops TirarObjeto from dropping
                    // the load meanwhile.
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(1);
                    MenuMesaTrabajo.SetActive(true);
                    Audio.PlayOneShot(Cerrucho, 0.5f);
                   
                    
                }


            }
            else if(SingletonScript.GetInstance().GetMaterialObtenido() == MyTags.MATERIAL_ROCA && Button1Pressed == true)
            {
                if (SingletonScript.GetInstance().GetMesaActivada() == false)
                {

                    gameObject.GetComponent<CastorScript>().castorSpeed = 0;
                    IniciarMesaTrabajo.GetComponent<MenuMesaTrabajo>().NumObjeto = 0;
                    SingletonScript.GetInstance().SetMesaActivada(true);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(1);
                    MenuMesaTrabajo.SetActive(true);
                    Audio.PlayOneShot(Cerrucho, 0.5f);
                }
            }
        }

        // The last construction-material trigger touched decides the type ComprobarMaterial
        // expects; it stays until another such trigger overrides it.
        if (other.CompareTag(MyTags.MATERIAL_CONSTRUCCION_MADERA))
        {
            SingletonScript.GetInstance().SetTipoDeMaterialRequerido(MyTags.MATERIAL_CONSTRUCCION_MADERA);
        }
        else if (other.CompareTag(MyTags.MATERIAL_CONSTRUCCION_ROCA))
        {
            SingletonScript.GetInstance().SetTipoDeMaterialRequerido(MyTags.MATERIAL_CONSTRUCCION_ROCA);
        }
    }


    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any trigger, not only a slot, clears the stored slot tag, so Construir cannot
        // build after the player walks away.
        SingletonScript.GetInstance().SetMaterialNecesitado("");
    }




    /// <summary>
    /// Scores a placed part: +20 when the player's construction material equals the required type,
    /// otherwise -30, then refreshes the bar as MedidorDeFelicidad divided by FelicidadMaxima.
    /// Example: a meter of 50 with a wrong material becomes 20.
    /// </summary>
    void ComprobarMaterial() 
    {
        //Si en lo que construllo, tiene el tipo de material correcto, entonces la felicidad aumenta,
        // sino disminuye
        if(SingletonScript.GetInstance().GetMaterialConstruccionP1() == SingletonScript.GetInstance().GetTipoDeMaterialRequerido())
        {
            Felicidad.MedidorDeFelicidad += 20;
            Barra.fillAmount = Felicidad.MedidorDeFelicidad / Felicidad.FelicidadMaxima;
        }
        else if(SingletonScript.GetInstance().GetMaterialConstruccionP1() != SingletonScript.GetInstance().GetTipoDeMaterialRequerido())
        {
            Felicidad.MedidorDeFelicidad -= 30;
            Barra.fillAmount = Felicidad.MedidorDeFelicidad / Felicidad.FelicidadMaxima;
        }
    }

    /// <summary>
    /// Builds only while grounded, with the button held, and when the stored slot tag equals the
    /// stored obtained material; each of the six slot branches then picks the wood or rock sprite
    /// from MaterialConstruccionP1 and calls PonerObjeto. If that type is neither constant, nothing
    /// changes.
    /// </summary>
    void Construir(Collider2D other)
    {
        if (gameObject.GetComponent<CastorScript>().isGrounded == true)
        {
            // PonerObjeto clears the obtained material to a single space, so the next physics step
            // in the same slot no longer passes this equality and one load gives one part.
            if (SingletonScript.GetInstance().GetMaterialNecesitado() == SingletonScript.GetInstance().GetMaterialObtenido()
            && Button1Pressed == true
            && SingletonScript.GetInstance().GetMaterialNecesitado() == MyTags.PARED_NORMAL)
            {
                // Si el material obtenido es madera, entonces se construye pared de madera
                // Si el material es roca, entonces se construye pared de roca
                
                if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    // The trigger object itself becomes the built part by swapping its sprite; its
                    // tag is left as it was.
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedDeMadera;
                    PonerObjeto();
                }
                else if(SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedRoca;
                    PonerObjeto();
                }

                
            }
            else if (SingletonScript.GetInstance().GetMaterialNecesitado() == SingletonScript.GetInstance().GetMaterialObtenido()
                && Button1Pressed == true
                && SingletonScript.GetInstance().GetMaterialNecesitado() == MyTags.PARED_CON_PUERTA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedMaderaConPuerta;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedRocaConPuerta;
                    PonerObjeto();
                }
                    
            }
            else if (SingletonScript.GetInstance().GetMaterialNecesitado() == SingletonScript.GetInstance().GetMaterialObtenido()
                && Button1Pressed == true
                && SingletonScript.GetInstance().GetMaterialNecesitado() == MyTags.PARED_CON_VENTANA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedMaderaVentana;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = ParedRocaVentana;
                    PonerObjeto();
                }

                
            }
            else if (SingletonScript.GetInstance().GetMaterialNecesitado() == SingletonScript.GetInstance().GetMaterialObtenido()
                && Button1Pressed == true
                && SingletonScript.GetInstance().GetMaterialNecesitado() == MyTags.TECHO_IZQUIERDA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoIzquierdaSprite;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoRocaIzq;
                    PonerObjeto();
                }

                
            }
            else if (SingletonScript.GetInstance().GetMaterialNecesitado() == SingletonScript.GetInstance().GetMaterialObtenido()
                && Button1Pressed == true
                && SingletonScript.GetInstance().GetMaterialNecesitado() == MyTags.TECHO_CENTRO)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoCentralSprite;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoRocaCen;
                    PonerObjeto();
                }

                
            }
            else if (SingletonScript.GetInstance().GetMaterialNecesitado() == SingletonScript.GetInstance().GetMaterialObtenido()
                && Button1Pressed == true
                && SingletonScript.GetInstance().GetMaterialNecesitado() == MyTags.TECHO_DERECHA)
            {
                if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_MADERA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoDerechaSprite;
                    PonerObjeto();
                }
                else if (SingletonScript.GetInstance().GetMaterialConstruccionP1() == MyTags.MATERIAL_CONSTRUCCION_ROCA)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().sprite = TechoRocaDer;
                    PonerObjeto();
                }
                
            }
        }
    }

    /// <summary>
    /// Drops the load on player 1's back button while carrying, unless player 1 is using the table;
    /// resets the same state as PonerObjeto but gives no score or particles.
    /// </summary>
    void TirarObjeto()
    {
        if (InputManager.BackButton(1) == true 
            && SingletonScript.GetInstance().GetEstaCargando() == true 
            && SingletonScript.GetInstance().GetActivePlayerUsingTable() != 1)
        {
            print("Destrutendo...");
          
            gameObject.GetComponent<Animator>().SetBool("PickWood", false);
            SingletonScript.GetInstance().SetTirarObjeto(false);
            ItemP1.sprite = trans;
            SingletonScript.GetInstance().SetEstaCargando(false);
            // Cleared to a single space while OnTriggerExit2D clears the slot tag to an empty
            // string, so the two never compare equal in Construir after both resets.
            SingletonScript.GetInstance().SetMaterialObtenido(" ");
            SingletonScript.GetInstance().SetMaterialConstruccionP1(" ");

        }
    }

    /// <summary>
    /// Finishes a build: scores it first, since ComprobarMaterial reads MaterialConstruccionP1,
    /// which is cleared at the end of this method.
    /// </summary>
    void PonerObjeto()
    {
        ComprobarMaterial();
        // Particles appear at the player, not at the slot.
        Instantiate(buildParticles, transform.position, Quaternion.identity);

        gameObject.GetComponent<Animator>().SetBool("PickWood", false);
        SingletonScript.GetInstance().SetTirarObjeto(false);
        ItemP1.sprite = trans;
        SingletonScript.GetInstance().SetEstaCargando(false);
        SingletonScript.GetInstance().SetMaterialObtenido(" ");
        SingletonScript.GetInstance().SetMaterialConstruccionP1(" ");

    }

  
}
