/*
 * Runs the crafting-table menu: the player whose number the shared singleton reports as using the
 * table scrolls through six building pieces, and the chosen one replaces the raw wood or rock that
 * player carries. Each frame Update reads that player's left/right keys and wraps the index into
 * 0..5. It then works out the left and right neighbours. Materiales paints the three preview
 * images from the wood or rock sprite set, based on what the active player holds. SeleccionarForma
 * watches for the action button and, on a press, stores the piece, shows it in that player's item
 * slot, frees the player and closes the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuMesaTrabajo : MonoBehaviour

{
    /// <summary>
    /// Centre selection, kept in 0..5 by Update: 0 plain wall, 1 wall with door, 2 wall with
    /// window, 3 left roof, 4 centre roof, 5 right roof. The same order indexes both sprite sets
    /// and the tags stored on confirm.
    /// </summary>
    public int NumObjeto;
    /// <summary>
    /// Index shown to the left of the centre; Update recomputes it every frame from NumObjeto,
    /// wrapping 0 to 5.
    /// </summary>
    private int NumObjtIzq;
    /// <summary>
    /// Index shown to the right of the centre; Update recomputes it every frame, wrapping 5 to 0.
    /// </summary>
    private int NumObjtDer;
    /// <summary>
    /// Menu object that is hidden when a piece is confirmed.
    /// </summary>
    public GameObject MenuTrabajo;
    /// <summary>
    /// Player 1 object; it needs a CastorScript and an Animator, because confirming resets its
    /// speed and its Crafting flag.
    /// </summary>
    public GameObject Player;
    public GameObject Player2;

    /// <summary>
    /// Button1 shows the centre piece (NumObjeto), Button2 the right neighbour (NumObjtDer), and
    /// Button3 the left neighbour (NumObjtIzq).
    /// </summary>
    public Image Button1;
    public Image Button2;
    public Image Button3;

    /// <summary>
    /// Wood sprites, listed in selection-index order 0..5.
    /// </summary>
    public Sprite ParedMadera;
    public Sprite ParedMaderaPuerta;
    public Sprite ParedMaderaVentana;
    public Sprite TechoMaderaIzquierda;
    public Sprite TechoMaderaCentro;
    public Sprite TechoMaderaDerecha;

    /// <summary>
    /// Rock sprites in the same 0..5 order as the wood set.
    /// </summary>
    public Sprite ParedRoca;
    public Sprite ParedRocaPuerta;
    public Sprite ParedRocaVentana;
    public Sprite TechoRocaIzquierda;
    public Sprite TechoRocaCentro;
    public Sprite TechoRocaDerecha;

    /// <summary>
    /// Held-item slots for each player; the sprite of the chosen piece is written here, so this is
    /// the only place the material (wood or rock) stays visible.
    /// </summary>
    public Image ItemP1;
    public Image ItemP2;

    // Start is called before the first frame update
    void Start()
    {
        // The selection starts at the plain wall. The -1 left neighbour set here is never drawn,
        // because Update recomputes both neighbours before it calls Materiales.
        NumObjeto = 0;
        NumObjtDer = NumObjeto + 1;
        NumObjtIzq = NumObjeto - 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the player registered as using the table moves the selection: player 1 with D/A,
        // player 2 with the arrow keys. When the value is 0 no key is read and the index stays
        // where it is.
        if (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 1)
        {
            if (Input.GetKeyDown(KeyCode.D))
            {
                NumObjeto++;
            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                NumObjeto--;
            }

        }
        else if (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 2)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                NumObjeto++;
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                NumObjeto--;
            }

        }

        // Wraps a one-step overshoot, so pressing D at 5 gives 6 and then 0, and pressing A at 0
        // gives -1 and then 5. This relies on moving at most one step per frame, which GetKeyDown
        // allows.
        if (NumObjeto >= 6)
        {

            NumObjeto = 0;

        }
        else if (NumObjeto < 0)
        {
            NumObjeto = 5;
        }

        // Left neighbour with wrap-around. For example, NumObjeto 0 gives 5, and NumObjeto 3 gives
        // 2.
        if (NumObjeto - 1 >= 6)
        {

            NumObjtIzq = 0;

        }
        else if (NumObjeto - 1 < 0)
        {
            NumObjtIzq = 5;
        }
        else
        {
            NumObjtIzq = NumObjeto - 1;
        }

        // Right neighbour with wrap-around. For example, NumObjeto 5 gives 0, and NumObjeto 2
        // gives 3.
        if (NumObjeto + 1 >= 6)
        {

            NumObjtDer = 0;

        }
        else if (NumObjeto + 1 < 0)
        {
            NumObjtDer = 5;
        }
        else
        {
            NumObjtDer = NumObjeto + 1;
        }

        //Para debug que objeto esta seleccionando
        Debug.Log("ObjetoCentral: " + NumObjeto);
        // Logs the three indices every frame, for debugging.
        Debug.Log("ObjetoIzq: " + NumObjtIzq);
        Debug.Log("ObjetoDer: " + NumObjtDer);

        // Previews are refreshed before the confirm check in the same frame. A confirm therefore
        // acts on the index after this frame's navigation.
        Materiales();
        SeleccionarForma();
    }

    /// <summary>
    /// Chooses the wood or rock sprite set from what the active player holds, and assigns one
    /// sprite to each of the three preview images. If that player holds neither material, for
    /// example after a piece has been crafted or when no player is active, the previews keep their
    /// last sprites.
    /// </summary>
    void Materiales()
    {
        // Player 1's held item comes from GetMaterialObtenido and player 2's from
        // GetMaterialObtenidoP2. Only the active player's item counts.
        if ((SingletonScript.GetInstance().GetActivePlayerUsingTable() == 1 && SingletonScript.GetInstance().GetMaterialObtenido() == MyTags.MATERIAL_MADERA) || (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 2 && SingletonScript.GetInstance().GetMaterialObtenidoP2() == MyTags.MATERIAL_MADERA))
        {

            if (NumObjeto == 0)
            {
                Button1.sprite = ParedMadera;
            }
            else if (NumObjeto == 1)
            {
                Button1.sprite = ParedMaderaPuerta;
            }
            else if (NumObjeto == 2)
            {
                Button1.sprite = ParedMaderaVentana;
            }
            else if (NumObjeto == 3)
            {
                Button1.sprite = TechoMaderaIzquierda;
            }
            else if (NumObjeto == 4)
            {
                Button1.sprite = TechoMaderaCentro;
            }
            else if (NumObjeto == 5)
            {
                Button1.sprite = TechoMaderaDerecha;
            }



            // Right preview (Button2) follows NumObjtDer.
            if (NumObjtDer == 0)
            {
                Button2.sprite = ParedMadera;
            }
            else if (NumObjtDer == 1)
            {
                Button2.sprite = ParedMaderaPuerta;
            }
            else if (NumObjtDer == 2)
            {
                Button2.sprite = ParedMaderaVentana;
            }
            else if (NumObjtDer == 3)
            {
                Button2.sprite = TechoMaderaIzquierda;
            }
            else if (NumObjtDer == 4)
            {
                Button2.sprite = TechoMaderaCentro;
            }
            else if (NumObjtDer == 5)
            {
                Button2.sprite = TechoMaderaDerecha;
            }



            // Left preview (Button3) follows NumObjtIzq.
            if (NumObjtIzq == 0)
            {
                Button3.sprite = ParedMadera;
            }
            else if (NumObjtIzq == 1)
            {
                Button3.sprite = ParedMaderaPuerta;
            }
            else if (NumObjtIzq == 2)
            {
                Button3.sprite = ParedMaderaVentana;
            
            }
            else if (NumObjtIzq == 3)
            {
                Button3.sprite = TechoMaderaIzquierda;
            }
            else if (NumObjtIzq == 4)
            {
                Button3.sprite = TechoMaderaCentro;
            }
            else if (NumObjtIzq == 5)
            {
                Button3.sprite = TechoMaderaDerecha;
            }

        }

        // Rock set, kept as a separate if. A player holds only one of the two values, so at most
        // one block paints in a frame.
        if ((SingletonScript.GetInstance().GetActivePlayerUsingTable() == 1 && SingletonScript.GetInstance().GetMaterialObtenido() == MyTags.MATERIAL_ROCA) || (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 2 && SingletonScript.GetInstance().GetMaterialObtenidoP2() == MyTags.MATERIAL_ROCA))
        {

            if (NumObjeto == 0)
            {
                Button1.sprite = ParedRoca;
            }
            else if (NumObjeto == 1)
            {
                Button1.sprite = ParedRocaPuerta;
            }
            else if (NumObjeto == 2)
            {
                Button1.sprite = ParedRocaVentana;
            }
            else if (NumObjeto == 3)
            {
                Button1.sprite = TechoRocaIzquierda;
            }
            else if (NumObjeto == 4)
            {
                Button1.sprite = TechoRocaCentro;
            }
            else if (NumObjeto == 5)
            {
                Button1.sprite = TechoRocaDerecha;
            }



            if (NumObjtDer == 0)
            {
                Button2.sprite = ParedRoca;
            }
            else if (NumObjtDer == 1)
            {
                Button2.sprite = ParedRocaPuerta;
            }
            else if (NumObjtDer == 2)
            {
                Button2.sprite = ParedRocaVentana;
            }
            else if (NumObjtDer == 3)
            {
                Button2.sprite = TechoRocaIzquierda;
            }
            else if (NumObjtDer == 4)
            {
                Button2.sprite = TechoRocaCentro;
            }
            else if (NumObjtDer == 5)
            {
                Button2.sprite = TechoRocaDerecha;
            }



            if (NumObjtIzq == 0)
            {
                Button3.sprite = ParedRoca;
            }
            else if (NumObjtIzq == 1)
            {
                Button3.sprite = ParedRocaPuerta;
            }
            else if (NumObjtIzq == 2)
            {
                Button3.sprite = ParedRocaVentana;

            }
            else if (NumObjtIzq == 3)
            {
                Button3.sprite = TechoRocaIzquierda;
            }
            else if (NumObjtIzq == 4)
            {
                Button3.sprite = TechoRocaCentro;
            }
            else if (NumObjtIzq == 5)
            {
                Button3.sprite = TechoRocaDerecha;
            }

        }
    }

    /// <summary>
    /// On the active player's action button, this turns the held raw material into the selected
    /// piece. It then gives control back by restoring movement speed, clearing the Crafting
    /// animation flag, marking the table inactive, hiding the menu and setting the active player to
    /// 0. After that reset, Update and Materiales ignore input until another script registers a
    /// player again.
    /// </summary>
    void SeleccionarForma()
    {

        // Branches on the active player first, so each player's confirm only reads their own
        // action button and writes their own item and slot.
        if (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 1)
        {
            if (SingletonScript.GetInstance().GetMaterialObtenido() == MyTags.MATERIAL_MADERA)
            {
                // The button check is in each branch together with the index, so only the branch
                // for the current NumObjeto can fire.
                if (NumObjeto == 0 && InputManager.ActionButtonDown(1))
                {

                    // The stored tag names only the shape; wood and rock both give PARED_NORMAL
                    // here. The held value is no longer MATERIAL_MADERA, so this branch and
                    // Materiales stop matching for this player.
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.PARED_NORMAL);
                    ItemP1.sprite = ParedMadera;
                    // Movement speed is restored to 7.
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    // Table release: the menu is hidden and the active player is reset to 0, so
                    // the next Update reads no keys.
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);

                }
                else if (NumObjeto == 1 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.PARED_CON_PUERTA);
                    ItemP1.sprite = ParedMaderaPuerta;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 2 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.PARED_CON_VENTANA);
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    ItemP1.sprite = ParedMaderaVentana;
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 3 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.TECHO_IZQUIERDA);
                    ItemP1.sprite = TechoMaderaIzquierda;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 4 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.TECHO_CENTRO);
                    ItemP1.sprite = TechoMaderaCentro;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 5 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.TECHO_DERECHA);
                    ItemP1.sprite = TechoMaderaDerecha;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
            }
            else if (SingletonScript.GetInstance().GetMaterialObtenido() == MyTags.MATERIAL_ROCA)
            {
                // Rock confirms store the same shape tags as wood; only the item-slot sprite
                // differs.
                if (NumObjeto == 0 && InputManager.ActionButtonDown(1))
                {

                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.PARED_NORMAL);
                    ItemP1.sprite = ParedRoca;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);

                }
                else if (NumObjeto == 1 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.PARED_CON_PUERTA);
                    ItemP1.sprite = ParedRocaPuerta;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 2 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.PARED_CON_VENTANA);
                    ItemP1.sprite = ParedRocaVentana;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 3 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.TECHO_IZQUIERDA);
                    ItemP1.sprite = TechoRocaIzquierda;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 4 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.TECHO_CENTRO);
                    ItemP1.sprite = TechoRocaCentro;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 5 && InputManager.ActionButtonDown(1))
                {
                    SingletonScript.GetInstance().SetMaterialObtenido(MyTags.TECHO_DERECHA);
                    ItemP1.sprite = TechoRocaDerecha;
                    Player.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
            }
        }
        else if (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 2)
        {
           // Player 2 path, the same as player 1's, but with action button 2, the P2 material
           // accessors, ItemP2 and Player2.
           if (SingletonScript.GetInstance().GetMaterialObtenidoP2() == MyTags.MATERIAL_MADERA)
            {
                if (NumObjeto == 0 && InputManager.ActionButtonDown(2))
                {

                    // Replaces player 2's held material with the shape tag, leaving player 1's
                    // value alone.
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.PARED_NORMAL);
                    ItemP2.sprite = ParedMadera;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);

                }
                else if (NumObjeto == 1 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.PARED_CON_PUERTA);
                    ItemP2.sprite = ParedMaderaPuerta;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 2 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.PARED_CON_VENTANA);
                    ItemP2.sprite = ParedMaderaVentana;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 3 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.TECHO_IZQUIERDA);
                    ItemP2.sprite = TechoMaderaIzquierda;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 4 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.TECHO_CENTRO);
                    ItemP2.sprite = TechoMaderaCentro;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 5 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.TECHO_DERECHA);
                    ItemP2.sprite = TechoMaderaDerecha;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
            }
            else if(SingletonScript.GetInstance().GetMaterialObtenidoP2() == MyTags.MATERIAL_ROCA)
            {
                if (NumObjeto == 0 && InputManager.ActionButtonDown(2))
                {

                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.PARED_NORMAL);
                    ItemP2.sprite = ParedRoca;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);

                }
                else if (NumObjeto == 1 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.PARED_CON_PUERTA);
                    ItemP2.sprite = ParedRocaPuerta;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 2 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.PARED_CON_VENTANA);
                    ItemP2.sprite = ParedRocaVentana;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 3 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.TECHO_IZQUIERDA);
                    ItemP2.sprite = TechoRocaIzquierda;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 4 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.TECHO_CENTRO);
                    ItemP2.sprite = TechoRocaCentro;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
                else if (NumObjeto == 5 && InputManager.ActionButtonDown(2))
                {
                    SingletonScript.GetInstance().SetMaterialObtenidoP2(MyTags.TECHO_DERECHA);
                    ItemP2.sprite = TechoRocaDerecha;
                    Player2.GetComponent<CastorScript>().castorSpeed = 7f;
                    Player2.GetComponent<Animator>().SetBool("Crafting", false);
                    SingletonScript.GetInstance().SetMesaActivada(false);
                    MenuTrabajo.SetActive(false);
                    SingletonScript.GetInstance().SetActivePlayerUsingTable(0);
                }
            }
        }
    }
}
