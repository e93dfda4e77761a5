using UnityEngine;
using UnityEngine.SceneManagement;

public class caixa_de_texto : MonoBehaviour
{
    //objeto -> caixa de atividade
    //script -> quando pressionar enter, certo texto e instanciado

    //CASO SIMULTANEO -> TRUE, O PROXIMO EVENTO SERA APARECER SIMULTANEAMENTE AO TEXTO ATUAL
    public bool simultaneo;
    
    //CASO PROXIMO -> TRUE, SO INSTANCIA UMA CAIXA DE TEXTO
    public bool proximo;
    
    //CASO MUDA_CENA -> TRUE, MUDA CENA
    public bool muda_cena;

    public bool fim;

    public bool objetivo;

    //OBJETO PARA INSTACIAR TEXTO SIMULTANEO
    public GameObject simultaneo_texto;

    //OBJETO PARA INSTACIAR TEXTO SEGUINTE
    public GameObject proximo_texto;
    
    //COMEÇAR O JOGO
    public GameObject botao;
    
    public string prox_cena;
    
    void Start()
    {
        // procura o botao de inicio
        foreach(GameObject go in GameObject.FindGameObjectsWithTag("botao"))
        {
            // The last object tagged "botao" wins; Update reads its botao_clique every frame.
            botao = go;
        }   

        // The simultaneous text appears once, alongside this box.
        if(simultaneo)
        {
            Instantiate(simultaneo_texto);
        }
    }

    void Update()
    {
        // Enter and a button click both advance the text.
        if(Input.GetKeyDown(KeyCode.Return) || botao.GetComponent<botao_clique>().clique)   
        {
            objetivo = true;
            // Clearing the click here keeps the box spawned next from reading the same click and
            // skipping ahead.
            botao.GetComponent<botao_clique>().clique = false;

        }
        

        if(objetivo)
        {
            // instancia o próximo texto
            if(proximo)
            {
                // proximo takes precedence; muda_cena is only checked when proximo is false.
                Instantiate(proximo_texto);
            }

            else if(muda_cena)
            {
                // muda cena
                SceneManager.LoadScene(prox_cena);

                // apaga música quando o jogo termina
                if(fim)
                {
                    foreach(GameObject go in GameObject.FindGameObjectsWithTag("musica"))
                    {
                        Destroy(go);
                    }
                }

            }

            // destroi objeto caixa de texto
            Destroy(gameObject);
        }
    }
}
