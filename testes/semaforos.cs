/*
 * Plays the semaphore level, opened with one right and then return, or its tutorial, opened with
 * t. The player is moved with the arrow keys and the on-screen joystick. abrir_jogo stores the
 * player's script in the static jogador, which ir and andar read, so it must run before them. ir
 * walks vertically first and then horizontally, holding one key until the target is reached or
 * passed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static apoio;

public class semaforos
{
    /// <summary>
    /// Set by abrir_jogo and replaced on each reopening, even within one test.
    /// </summary>
    static player_semaforos jogador;

    static player_semaforos abrir_jogo(int semente, string tecla)
    {
        abrir(semente);
        executar("tecla right", "tecla " + tecla, "quadros 2");
        jogador = de<player_semaforos>("player");
        return jogador;
    }

    // leva o jogador com as setas: primeiro na vertical, depois na horizontal
    static void ir(float x, float y)
    {
        andar(y - jogador.transform.position.y, "up", "down", () => jogador.transform.position.y - y);
        andar(x - jogador.transform.position.x, "right", "left", () => jogador.transform.position.x - x);
    }

    static void andar(float distancia, string mais, string menos, System.Func<float> falta)
    {
        string tecla = distancia > 0 ? mais : menos;
        executar("segurar " + tecla);
        // falta is position minus target, and holding ends when it is within 0.05 or its sign
        // shows the target was passed. From y 0 to 2, falta starts at -2, and the wait ends at
        // 1.96 or on overshooting to 2.1. A zero distance ends the wait at once, and not arriving
        // within 1000 frames fails the test.
        Assert.True(ate(() => System.Math.Abs(falta()) < 0.05f || (distancia > 0) == (falta() > 0), 1000));
        executar("soltar " + tecla, "quadros 1");
    }

    [Fact]
    public void setas_e_joystick_movem_o_jogador()
    {
        abrir_jogo(1, "return");
        Assert.Equal("semaforos", Motor.cena);
        executar("segurar right", "quadros 10", "soltar right", "quadros 1");
        Assert.True(jogador.transform.position.x > -10.5f);
        float y = jogador.transform.position.y;
        // The joystick is pressed with the mouse at 0 0 and dragged to 0 100, which moves the
        // player up. After release the player stays still.
        executar("mouse 0 0", "apertar_mouse joystick", "quadros 1", "mouse 0 100", "quadros 10");
        Assert.True(de<joystick>("joystick").cima);
        Assert.True(jogador.transform.position.y > y + 0.4f);
        executar("soltar_mouse joystick", "quadros 2");
        y = jogador.transform.position.y;
        executar("quadros 5");
        Assert.Equal(y, jogador.transform.position.y);
    }

    [Fact]
    public void dado_levado_a_memoria_pontua_a_memoria_gira_e_o_bloco_cheio_recusa_ate_o_timeover()
    {
        abrir_jogo(6, "return");
        mem_semaforos bloco = null;
        GameObject baixo = null;
        // Of the memory blocks, the one at y 2 starts holding 2, and the one at y -5 is watched
        // while the memory turns.
        foreach (GameObject m in GameObject.FindGameObjectsWithTag("mem"))
        {
            if (m.transform.position.y == 2)
                bloco = m.GetComponent<mem_semaforos>();
            if (m.transform.position.y == -5)
                baixo = m;
        }
        Assert.Equal(2, bloco.memoria);
        dado_semaforos dado = GameObject.FindGameObjectsWithTag("dado")[0].GetComponent<dado_semaforos>();
        // Reaching the die loads 4 into the player, removes the die and turns the player orange
        // within 20 frames.
        ir(dado.transform.position.x, dado.transform.position.y);
        Assert.Equal(4, jogador.memoria);
        Assert.Equal(0, quantos("dado"));
        Assert.True(ate(() => jogador.GetComponent<SpriteRenderer>().sprite == jogador.laranja, 20));

        timer_semaforos timer = jogador.ponteiro.GetComponent<timer_semaforos>();
        // Climb to y 2 first, then walk to x 13.2. The block takes the 4 (2 + 4 = 6), the score
        // gets the timer's points, and a new die appears.
        ir(jogador.transform.position.x, 2);
        ir(13.2f, 2);
        placar p = de<placar>("placar");
        Assert.True(jogador.checkpoint);
        Assert.Equal(6, bloco.memoria);
        Assert.Equal(timer.pontos, p.pontuacao);
        Assert.Equal(0, jogador.memoria);
        Assert.Equal(1, quantos("dado"));
        Assert.Equal(0.55f, jogador.ponteiro.GetComponent<timer_semaforos>().speed);

        // Holding space for 60 frames turns the memory, moving the block below y 1 and the lower
        // one above y 4. Holding botao_mem moves it further.
        executar("segurar space", "quadros 60", "soltar space", "quadros 1");
        Assert.True(bloco.transform.position.y < 1);
        Assert.True(baixo.transform.position.y > 4);
        float y = bloco.transform.position.y;
        executar("apertar_mouse botao_mem", "quadros 10", "soltar_mouse botao_mem", "quadros 1");
        Assert.True(bloco.transform.position.y < y - 0.1f);

        dado = GameObject.FindGameObjectsWithTag("dado")[0].GetComponent<dado_semaforos>();
        // A second load of 4 brought to the block now holding 6 is refused, so both amounts and
        // the score stay unchanged.
        ir(dado.transform.position.x, dado.transform.position.y);
        Assert.Equal(4, jogador.memoria);
        ir(jogador.transform.position.x, bloco.transform.position.y);
        ir(13.2f, bloco.transform.position.y);
        Assert.Equal(6, bloco.memoria);
        Assert.Equal(4, jogador.memoria);
        Assert.Equal(timer.pontos, p.pontuacao);

        Assert.True(ate(() => p.derrota, 2500));
        Assert.True(jogador.morto);
        // morto, girar a memoria ate um bloco com espaco nao guarda mais o dado
        executar("segurar space", "quadros 60", "soltar space", "quadros 2");
        Assert.Equal(4, jogador.memoria);
        Assert.Equal(p.pontuacao, PlayerPrefs.GetInt("thr"));
        Assert.True(ate(() => Motor.cena == "menu_semaforos", 200));
    }
    [Fact]
    public void threads_andam_pelos_corredores_e_tomam_a_regiao_critica_onde_o_jogador_nao_pode_entrar()
    {
        abrir_jogo(18, "return");
        // At -2, -3 the player waits while thread#2 moves through more than two directions until
        // the region's semaphore is 0. Walking right then loses the game within 40 frames and
        // marks the region violated.
        ir(-2, -3);
        rcritica_semaforos r = de<rcritica_semaforos>("rcritica");
        threads_semaforos t = de<threads_semaforos>("thread#2");
        HashSet<int> direcoes = new HashSet<int>();
        Assert.True(ate(() =>
        {
            direcoes.Add(t.dir);
            return r.sem == 0;
        }, 1000));
        Assert.True(direcoes.Count > 2);
        executar("segurar right");
        Assert.True(ate(() => de<placar>("placar").derrota, 40));
        Assert.True(jogador.morto);
        Assert.True(r.violado);
        // morto, o joystick nao move mais o jogador
        executar("soltar right", "quadros 1");
        Vector3 parado = jogador.transform.position;
        executar("mouse 0 0", "apertar_mouse joystick", "quadros 1", "mouse 0 100", "quadros 10");
        Assert.True(de<joystick>("joystick").cima);
        Assert.Equal(parado, jogador.transform.position);
        executar("soltar_mouse joystick");

        // no tutorial o jogador volta ao inicio
        abrir_jogo(0, "t");
        Assert.Equal("tutorial_semaforos", Motor.cena);
        Assert.Contains("texto: Mova o jogador", tela());
        ir(-2, -3);
        r = de<rcritica_semaforos>("rcritica");
        Assert.True(ate(() => r.sem == 0, 1000));
        executar("segurar right");
        Assert.True(ate(() => jogador.transform.position.x == -11, 40));
        Assert.False(de<placar>("placar").derrota);
    }
}
