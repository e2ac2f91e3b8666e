// El estado del juego que comparten los scripts: una sola instancia, que sobrevive a los
// cambios de escena.
public class SingletonScript
{
    /// <summary>
    /// Made on the first GetInstance call and never replaced; as a static field it is cleared
    /// neither by scene loads nor by Engine.Reset, so values carry over between levels and host
    /// restarts.
    /// </summary>
    private static SingletonScript instance;

    private int nivel = 1;
    private int activePlayerUsingTable = 0;
    private bool mesaActivada = false;
    private bool tirarObjeto = false;

    private bool estaCargando = false;
    /// <summary>
    /// Material fields start as empty strings, not null, so they can be compared before any setter
    /// runs.
    /// </summary>
    private string materialObtenido = "";
    private string materialConstruccionP1 = "";
    private string materialNecesitado = "";

    /// <summary>
    /// These mirror estaCargando, materialObtenido and materialNecesitado above under a P2 suffix,
    /// with their own getters and setters; setting one side leaves the other unchanged.
    /// </summary>
    private bool estaCargandoP2 = false;
    private string materialObtenidoP2 = "";
    private string materialConstruccionP2 = "";
    private string materialNecesitadoP2 = "";

    private string tipoDeMaterialRequerido = "";

    private SingletonScript()
    {
    }

    public static SingletonScript GetInstance()
    {
        if (instance == null)
        {
            instance = new SingletonScript();
        }
        return instance;
    }

    /// <summary>
    /// Setters store values as given, with no checks: any level number, player number or string is
    /// accepted.
    /// </summary>
    public int GetNivel() { return nivel; }
    public void SetNivel(int nivel) { this.nivel = nivel; }

    public int GetActivePlayerUsingTable() { return activePlayerUsingTable; }
    public void SetActivePlayerUsingTable(int player) { activePlayerUsingTable = player; }

    public bool GetMesaActivada() { return mesaActivada; }
    public void SetMesaActivada(bool mesaActivada) { this.mesaActivada = mesaActivada; }

    public void SetTirarObjeto(bool tirarObjeto) { this.tirarObjeto = tirarObjeto; }

    public bool GetEstaCargando() { return estaCargando; }
    public void SetEstaCargando(bool estaCargando) { this.estaCargando = estaCargando; }

    public string GetMaterialObtenido() { return materialObtenido; }
    public void SetMaterialObtenido(string material) { materialObtenido = material; }

    public string GetMaterialConstruccionP1() { return materialConstruccionP1; }
    public void SetMaterialConstruccionP1(string material) { materialConstruccionP1 = material; }

    public string GetMaterialNecesitado() { return materialNecesitado; }
    public void SetMaterialNecesitado(string material) { materialNecesitado = material; }

    public bool GetEstaCargandoP2() { return estaCargandoP2; }
    public void SetEstaCargandoP2(bool estaCargando) { estaCargandoP2 = estaCargando; }

    public string GetMaterialObtenidoP2() { return materialObtenidoP2; }
    public void SetMaterialObtenidoP2(string material) { materialObtenidoP2 = material; }

    public string GetMaterialConstruccionP2() { return materialConstruccionP2; }
    public void SetMaterialConstruccionP2(string material) { materialConstruccionP2 = material; }

    public string GetMaterialNecesitadoP2() { return materialNecesitadoP2; }
    public void SetMaterialNecesitadoP2(string material) { materialNecesitadoP2 = material; }

    public string GetTipoDeMaterialRequerido() { return tipoDeMaterialRequerido; }
    public void SetTipoDeMaterialRequerido(string material) { tipoDeMaterialRequerido = material; }
}
