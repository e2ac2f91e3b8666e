/*
 * Runs one level: it holds the happiness meter, colours the bar and face by its value, counts a
 * timer down from 150 seconds, and checks every physics step for a win or a loss. A win means the
 * meter is positive and the level's Cuadro slots (2, 4, 5, 6 or 9 for levels 1 to 5) no longer
 * show the placeholder sprite aux. A loss means the meter is at or below zero, which the timer
 * forces when it runs out. Either outcome plays a clip, fades out and, after one second, stores
 * the next level in SingletonScript and loads a scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    /// <summary>
    /// Starts at 50 of 100 in Start, and other scripts change it directly.
    /// </summary>
    public float MedidorDeFelicidad;
    public float FelicidadMaxima;
    public Image Barra;
    public Image Caras;
    public Sprite CaraFeliz;
    public Sprite CaraNormal;
    public Sprite CaraEnojada;

    public SpriteRenderer Cuadro1;
    public SpriteRenderer Cuadro2;
    public SpriteRenderer Cuadro3;
    public SpriteRenderer Cuadro4;
    public SpriteRenderer Cuadro5;
    public SpriteRenderer Cuadro6;
    public SpriteRenderer Cuadro7;
    public SpriteRenderer Cuadro8;
    public SpriteRenderer Cuadro9;

    public Sprite aux;

    public AudioSource Audio;
    public AudioClip VictoryClip;
    public AudioClip FailClip;

    public Animator TransitionAnim;

    public bool Aumentar;
    public bool Disminuir;
    int ControlScene;
    /// <summary>
    /// Makes the victory or fail clip play once, even though CambiarEscena is started again on
    /// every physics step while the outcome holds.
    /// </summary>
    bool Reproducir;

    //Cronometro
    public Text cronometroText;
    /// <summary>
    /// A scale of -1 makes the timer count down, since each frame adds deltaTime times this value;
    /// pausing sets it to 0.
    /// </summary>
    float escalaDeTiempo = -1f;
    /// <summary>
    /// 150 seconds, shown as 02:30.
    /// </summary>
    float tiempoInicial = 150.0f;
    float tiempoDelFrameConTimeScale;
    float tiempoAMostrarEnSegundos;
    float escalaDeTiempoAlPausar;
    float escalaDeTiempoInicial;
    bool isPaused = false;

    void Start()
    {
        Aumentar = false;
        Disminuir = false;
        Audio = GetComponent<AudioSource>();
        MedidorDeFelicidad = 50f;
        FelicidadMaxima = 100f;
        Barra.fillAmount = MedidorDeFelicidad / FelicidadMaxima;
        Reproducir = true;

        //Cronometro
        escalaDeTiempoInicial = escalaDeTiempo;
        tiempoAMostrarEnSegundos = tiempoInicial;
        ActualizarReloj(tiempoInicial);
    }

    void Update()
    {
        // Bands: 70 and up is green and happy, 30 up to 70 is yellow, and above 0 below 30 is red.
        // At 0 or below no branch runs, so the last colour and face remain.
        if (MedidorDeFelicidad >= 70f)
        {
            Barra.color = Color.green;
            Caras.sprite = CaraFeliz;
        }
        else if (MedidorDeFelicidad < 70f && MedidorDeFelicidad >= 30f)
        {
            Barra.color = Color.yellow;
            Caras.sprite = CaraNormal;
        }
        else if (MedidorDeFelicidad < 30f && MedidorDeFelicidad > 0f)
        {
            Barra.color = Color.red;
            Caras.sprite = CaraEnojada;
        }

        //Cronometro
        tiempoDelFrameConTimeScale = Time.deltaTime * escalaDeTiempo;
        tiempoAMostrarEnSegundos += tiempoDelFrameConTimeScale;
        ActualizarReloj(tiempoAMostrarEnSegundos);
    }

    /// <summary>
    /// Neither check stops after it fires, so a new CambiarEscena coroutine starts on every step
    /// until the scene loads.
    /// </summary>
    void FixedUpdate()
    {
        Ganar();
        Perder();

    }

    void Ganar()
    {
        if (MedidorDeFelicidad > 0)
        {
            // Each level passes the next level number on, so level 2 waits for four slots and then
            // stores 3.
            if (SingletonScript.GetInstance().GetNivel() == 1)
            {
                if (Cuadro1.sprite != aux && Cuadro2.sprite != aux)
                {
                    StartCoroutine(CambiarEscena("Eventos", 2));
                }
            }
            else if (SingletonScript.GetInstance().GetNivel() == 2)
            {
                if (Cuadro1.sprite != aux && Cuadro2.sprite != aux && Cuadro3.sprite != aux && Cuadro4.sprite != aux)
                {
                    StartCoroutine(CambiarEscena("Eventos", 3));
                }
            }
            else if (SingletonScript.GetInstance().GetNivel() == 3)
            {
                if (Cuadro1.sprite != aux && Cuadro2.sprite != aux && Cuadro3.sprite != aux && Cuadro4.sprite != aux && Cuadro5.sprite != aux)
                {
                    StartCoroutine(CambiarEscena("Eventos", 4));
                }
            }
            else if (SingletonScript.GetInstance().GetNivel() == 4)
            {
                if (Cuadro1.sprite != aux && Cuadro2.sprite != aux && Cuadro3.sprite != aux && Cuadro4.sprite != aux && Cuadro5.sprite != aux && Cuadro6.sprite != aux)
                {
                    StartCoroutine(CambiarEscena("Eventos", 5));
                }
            }
            else if (SingletonScript.GetInstance().GetNivel() == 5)
            {
                if (Cuadro1.sprite != aux && Cuadro2.sprite != aux && Cuadro3.sprite != aux && Cuadro4.sprite != aux && Cuadro5.sprite != aux && Cuadro6.sprite != aux && Cuadro7.sprite != aux && Cuadro8.sprite != aux && Cuadro9.sprite != aux)
                {
                    // After the fifth level the victory screen loads with the level stored as 1.
                    StartCoroutine(CambiarEscena("VictoryScreen", 1));
                }
            }
        }
    }

    void Perder()
    {
        if (MedidorDeFelicidad <= 0)
        {
            // Game over keeps the current level, so a retry reloads the same level.
            StartCoroutine(CambiarEscena("GameOver", SingletonScript.GetInstance().GetNivel()));
        }
    }

    /// <summary>
    /// Triggers the fade-out and waits one second. The level is stored before LoadScene, so the
    /// next scene can read it.
    /// </summary>
    IEnumerator CambiarEscena(string escena, int level)
    {
        TransitionAnim.SetTrigger("SceneOut");

        if (MedidorDeFelicidad > 0 && Reproducir)
        {
            Audio.PlayOneShot(VictoryClip, 0.8f);
            Reproducir = false;
        }

        else if (MedidorDeFelicidad <= 0 && Reproducir)
        {
            Audio.PlayOneShot(FailClip, 0.8f);
            Reproducir = false;
        }

        yield return new WaitForSeconds(1f);

        SingletonScript.GetInstance().SetNivel(level);
        SceneManager.LoadScene(escena);
    }

    /// <summary>
    /// Below zero the time is clamped to 0 and the meter is zeroed, and that zero triggers Perder.
    /// The time is cut to whole seconds before dividing, so 95.7 becomes 95, which is 1 minute and
    /// 35 seconds, shown as "01:35".
    /// </summary>
    void ActualizarReloj(float tiempoEnSegundos)
    {
        int tiempoEnMinutos = 0;
        int tiempoRestanteEnSegundos = 0;
        string textoReloj;

        if (tiempoEnSegundos < 0)
        {
            tiempoEnSegundos = 0;
            MedidorDeFelicidad = 0;
        }

        tiempoEnMinutos = (int)tiempoEnSegundos / 60;
        tiempoRestanteEnSegundos = (int)tiempoEnSegundos % 60;

        textoReloj = tiempoEnMinutos.ToString("00") + ":" + tiempoRestanteEnSegundos.ToString("00");
        cronometroText.text = textoReloj;
    }

    /// <summary>
    /// A second call is ignored, so the saved scale is not overwritten with 0.
    /// </summary>
    public void Pausar()
    {
        if (!isPaused)
        {
            isPaused = true;
            escalaDeTiempoAlPausar = escalaDeTiempo;
            escalaDeTiempo = 0;
        }
    }

    public void Continuar()
    {
        if (isPaused)
        {
            isPaused = false;
            escalaDeTiempo = escalaDeTiempoAlPausar;
        }
    }
    
    /// <summary>
    /// Restores the initial scale and 150 seconds whether or not the timer was paused.
    /// </summary>
    public void Reiniciar()
    {
        isPaused = false;
        escalaDeTiempo = escalaDeTiempoInicial;
        tiempoAMostrarEnSegundos = tiempoInicial;
        ActualizarReloj(tiempoAMostrarEnSegundos);
    }
}
