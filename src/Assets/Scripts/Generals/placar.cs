/*
 * Draws the current score and best score on screen and runs the end of a round. The best score for
 * the game chosen by jogo is copied once from a "recorde"-tagged object. When derrota is set, it
 * spawns the game-over object, arms the clock, writes a beaten record back into that component,
 * and loads the menu scene once the clock reports its count. Escape loads the menu at any time.
 */
using UnityEngine;

public class placar : MonoBehaviour
{
    public int pontuacao;
    public int recorde;
    public int jogo;
    public string menu;
    public bool derrota;
    public bool desligar;
    public GameObject gameover;
    public GameObject clock;
    public GameObject lista_recorde;
    public GameObject som_recorde;

    /// <summary>
    /// aviso guards the one-time game-over steps, pegar_recorde marks that the record was read, and
    /// recorde_batido lets the record sound play once.
    /// </summary>
    bool aviso;
    bool pegar_recorde;
    bool recorde_batido;

    private void OnGUI()
    {
        if (!desligar)
        {
            Vector3 position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
            // Font size follows screen height, e.g. 900 pixels gives size 30, and the second label
            // sits one font height lower.
            GUI.skin.label.fontSize = Screen.height / 30;
            GUI.Label(new Rect(position.x - 2 * Screen.height / 3, (Screen.height / 2) - position.y, 2000, 2000), "Pontuação: " + this.pontuacao);
            if (pontuacao > recorde)
            {
                // The sound plays only when an earlier non-zero record existed, and only on the
                // first frame the score passes it; the best-score label then shows the live score.
                if(recorde != 0 && !recorde_batido)
                {
                    recorde_batido = true;
                    som_recorde.GetComponent<AudioSource>().Play();
                }
                GUI.Label(new Rect(position.x - 2 * Screen.height / 3, (Screen.height / 2) - position.y + Screen.height / 30, 2000, 2000), "Melhor placar: " + this.pontuacao);
            }
            else
            {
                GUI.Label(new Rect(position.x - 2 * Screen.height / 3, (Screen.height / 2) - position.y + Screen.height / 30, 2000, 2000), "Melhor placar: " + this.recorde);
            }
        }
    }

    void Update()
    {
        // Retried each frame until a "recorde"-tagged object exists; with several, the last one in
        // the list is kept.
        if (!pegar_recorde)
        {
            GameObject[] lista;
            lista = GameObject.FindGameObjectsWithTag("recorde");
            foreach(GameObject lista_recorde in lista)
            {
                this.lista_recorde = lista_recorde;
                // jogo selects the record slot: 0 esc, 1 thr, 2 slp, 3 lck, and any other value
                // alt.
                if(jogo == 0)
                {
                    recorde = this.lista_recorde.GetComponent<recorde>().esc;
                }
                else if (jogo == 1)
                {
                    recorde = this.lista_recorde.GetComponent<recorde>().thr;
                }
                else if (jogo == 2)
                {
                    recorde = this.lista_recorde.GetComponent<recorde>().slp;
                }
                else if (jogo == 3)
                {
                    recorde = this.lista_recorde.GetComponent<recorde>().lck;
                }
                else
                {
                    recorde = this.lista_recorde.GetComponent<recorde>().alt;
                }
                pegar_recorde = true;
            }
        }
        if (Input.GetKeyDown("escape"))
        {
            Application.LoadLevel(menu);
        }
        if (derrota)
        {
            if (!aviso)
            {
                aviso = true;
                Instantiate(gameover);
                clock.GetComponent<clock>().configurar_count(10);
                // Compared against the value read earlier, so the slot is written only when this
                // round beat it; the recorde component then stores it in PlayerPrefs.
                if (pontuacao > recorde)
                {
                    if(jogo == 0)
                    {
                        lista_recorde.GetComponent<recorde>().esc = pontuacao;
                    }
                    else if (jogo == 1)
                    {
                        lista_recorde.GetComponent<recorde>().thr = pontuacao;
                    }
                    else if (jogo == 2)
                    {
                        lista_recorde.GetComponent<recorde>().slp = pontuacao;
                    }
                    else if (jogo == 3)
                    {
                        lista_recorde.GetComponent<recorde>().lck = pontuacao;
                    }
                    else
                    {
                        lista_recorde.GetComponent<recorde>().alt = pontuacao;
                    }
                }
            }
            else
            {
                // Later frames only wait for the clock before leaving.
                if (clock.GetComponent<clock>().checar_count())
                {
                    Application.LoadLevel(menu);
                }
            }
        }
    }
}
