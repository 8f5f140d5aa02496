/*
 * Runs the player side of a rhythm round. A trigger contact with a Nota opens a window in which
 * arrow keys or on-screen buttons are compared to that note's Valor, and the hits, points and
 * lives are kept on ManagerCancion. ManagerCancion sets Inicio after its intro, and Spawner or a
 * Finish trigger sets Termino. Once Termino is set, the hit count picks the win or lose animations
 * and then the Win or Fail scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Jugador : MonoBehaviour
{
    float timerFINAL = 0;
    public Image myrender;
    public AudioClip Fallo;
    public static Jugador singleton;
    public GameObject PersonajeA;
    public GameObject Enemigo;
    public string Final;
    public GameObject BTN_Reset;
    public Text TextFinal;
    float tempo = 0;
    float Tempp = 0;
    public float vel;
    public Transform Destino;
    public bool EnNota;
    public bool Termino;
    int Contador;
    int LaNota;
    public bool Inicio;
    public bool Gano;
	public float TICK;
	public float TickPorSecond;
    /// <summary>
    /// Only the first instance becomes the singleton that Boton, ManagerCancion and Spawner reach.
    /// </summary>
    private void Awake(){
        if(singleton == null){
            singleton = this;
        }
    }
    void Start()
    {
        Final = string.Empty;
        myrender = GetComponent<Image>();
    }

    void Update()
    {
        // Idle penalty: tempo counts seconds since the last BTN_Comparar call, and each full 10 s
        // without one costs a life.
        tempo += 1.0f * Time.deltaTime;
        if(tempo > 10f){
            ManagerCancion.singleton.Vidas--;
            tempo = 0;
        }
        if(Inicio == true && Termino == false)
        {
            Controles();
            TICK += 1.0f * Time.deltaTime;
        }

        if(ManagerCancion.singleton.Vidas <= 0){
            timerFINAL += 1.0f * Time.deltaTime;
            Termino = true;
        }

        if(Termino == true){
            timerFINAL += 1.0f * Time.deltaTime;
            // Winning depends only on reaching MINIMO_ACIERTOS hits, not on lives left; with
            // MINIMO_ACIERTOS 10 and 9 hits, the lose animation plays.
            if(ManagerCancion.singleton.CNT_Jugador >= ManagerCancion.singleton.MINIMO_ACIERTOS){
                PersonajeA.GetComponent<Animator>().SetBool("wiin",true);
                Enemigo.GetComponent<Animator>().SetBool("dead",true);
                Gano = true;
            }else{
                PersonajeA.GetComponent<Animator>().SetBool("lose",true);
            }
            
            // The result scene loads only once timerFINAL passes 4, so the animations have time to
            // play.
            if(timerFINAL > 4f){
                if(Gano == true){
                    SceneManager.LoadScene("Win");
                }else{
                    SceneManager.LoadScene("Fail");
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other) {
    if(other.tag == "Nota"){
        // LaNota is stored on entry, so later presses are compared against this note.
        LaNota = other.GetComponent<Nota>().Valor;
        Debug.Log("ENNOTA");
        EnNota = true;
    }

    if(other.tag == "Finish"){
        Termino = true;
    }
    }
    void OnTriggerExit2D(Collider2D other) {
    if(other.tag == "Nota"){
        Debug.Log("FUERANOTA");
        // Closing the window makes later arrow keys do nothing and later button presses count as
        // misses.
        EnNota = false;
    }
    }
    void Controles(){
        if(Termino == false){
    // Arrow keys map Up=0, Left=1, Down=2, Right=3; a match adds one hit and one point, a mismatch
    // costs a life, and both clear EnNota so each note is judged once.
    if(Input.GetKeyDown(KeyCode.UpArrow) && EnNota == true){
        if(LaNota == 0){
            ManagerCancion.singleton.CNT_Jugador += 1;
            ManagerCancion.singleton.Puntos += 1;
            EnNota = false;
        }else{
            ManagerCancion.singleton.Vidas -=1;
            EnNota = false;
        }
    }

     if(Input.GetKeyDown(KeyCode.LeftArrow) && EnNota == true){
        if(LaNota == 1){
            ManagerCancion.singleton.CNT_Jugador += 1;
            ManagerCancion.singleton.Puntos += 1;
            EnNota = false;
        }else{
            ManagerCancion.singleton.Vidas -=1;
            EnNota = false;
        }
     }

     if(Input.GetKeyDown(KeyCode.DownArrow) && EnNota == true){
        if(LaNota == 2){
            ManagerCancion.singleton.CNT_Jugador += 1;
            ManagerCancion.singleton.Puntos += 1;
            EnNota = false;
        }else{
            ManagerCancion.singleton.Vidas -=1;
            EnNota = false;
        }
     }

     if(Input.GetKeyDown(KeyCode.RightArrow) && EnNota == true){
        if(LaNota == 3){
            ManagerCancion.singleton.CNT_Jugador += 1;
            ManagerCancion.singleton.Puntos += 1;
            EnNota = false;
        }else{
            ManagerCancion.singleton.Vidas -=1;
            EnNota = false;
        }
    }
        }
    }
    public void BTN_Comparar(int valor){
        // Any button press resets the idle timer, even one ignored below.
        tempo = 0f;
		// TICK is a cooldown: a press counts only once TICK reaches TickPorSecond, and TICK then
		// restarts at 0.
		if(TICK >= TickPorSecond && Inicio == true && Termino == false){
			if(EnNota){
            if(valor == LaNota){
                // A correct button press restores a life and scores 100 points, against one point
                // for a correct arrow key.
                ManagerCancion.singleton.Vidas ++;
                ManagerCancion.singleton.Puntos += 100;
                ManagerCancion.singleton.CNT_Jugador ++;
            }else{
                ManagerCancion.singleton.Vidas -=1;
            }
            EnNota = false;
        	}else{
            ManagerCancion.singleton.Vidas -=1;
            	}
			TICK = 0;
		}
    }
}
