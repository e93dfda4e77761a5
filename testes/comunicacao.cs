/*
 * Plays the communication levels and the sleep tutorial from the menu ring, as a player would.
 * abrir_jogo resets the shared world with a seed, steps around the ring with arrow keys, opens the
 * game or the tutorial, and returns the first thread's script. Each test then mixes clicks with
 * frame runs and reads public fields in between.
 */
using UnityEngine;
using Xunit;
using static apoio;

public class comunicacao
{
    // do primeiro menu, anda pelo anel e abre o jogo (return) ou o tutorial (t); espera a primeira thread
    static threads_comunicacao abrir_jogo(int semente, string seta, int vezes, string tecla)
    {
        abrir(semente);
        for (int i = 0; i < vezes; i++)
            executar("tecla " + seta);
        executar("tecla " + tecla);
        Assert.True(ate(() => quantos("threads") == 1, 400));
        // A clone made during a frame gets its Start only at the top of the next frame, so one
        // more frame runs first.
        executar("quadros 1");
        return de<threads_comunicacao>("thread(Clone)");
    }

    [Fact]
    public void sleep_clique_para_e_acorda_a_thread_que_entra_pontua_e_duas_na_regiao_quebram_o_semaforo()
    {
        threads_comunicacao t = abrir_jogo(1, "right", 2, "return");
        Assert.Equal("sleep", Motor.cena);
        executar("clicar thread(Clone)");
        // Paused by the click, the thread keeps its height for ten frames, and a second click lets
        // it climb again.
        Vector3 parada = t.transform.position;
        executar("quadros 10");
        Assert.Equal(parada.y, t.transform.position.y);
        executar("clicar thread(Clone)", "quadros 1");
        Assert.True(t.transform.position.y > parada.y);

        Assert.True(ate(() => t.na_regiao, 300));
        placar p = de<placar>("placar");
        Assert.Equal(t.pontos, p.pontuacao);
        // Inside the region a click no longer pauses the thread, so its velocity stays the same.
        Vector2 velocidade = t.rigid.velocity;
        executar("clicar thread(Clone)");
        Assert.Equal(velocidade, t.rigid.velocity);

        // Two threads in the region at once push the semaphore below zero and end the game.
        Assert.True(ate(() => p.derrota, 600));
        Assert.True(de<rcritica_comunicacao>("rcritica").sem < 0);
        executar("quadros 2");
        // abrir cleared all PlayerPrefs, so the record saved under slp is this run's score.
        Assert.Equal(p.pontuacao, PlayerPrefs.GetInt("slp"));
    }

    [Fact]
    public void sleep_thread_parada_ate_acabar_a_vida_acaba_o_jogo()
    {
        threads_comunicacao t = abrir_jogo(1, "right", 2, "return");
        executar("clicar thread(Clone)");
        // A thread paused for good ends the game within 500 frames, and since none entered the
        // region, the semaphore stays at 0.
        Assert.True(ate(() => de<placar>("placar").derrota, 500));
        executar("quadros 1");
        Assert.True(t.dead);
        Assert.Equal(t.preto, t.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, de<rcritica_comunicacao>("rcritica").sem);
    }

    [Fact]
    public void lock_clique_na_regiao_tranca_e_as_threads_perto_param_ate_destrancar()
    {
        threads_comunicacao t = abrir_jogo(1, "right", 3, "return");
        Assert.Equal("lock", Motor.cena);
        executar("clicar rcritica");
        rcritica_comunicacao r = de<rcritica_comunicacao>("rcritica");
        Assert.True(r.varlock);
        Assert.Equal(Color.red, r.GetComponent<SpriteRenderer>().color);
        // The locked region halts the approaching thread between y -2 and -1 until a second click
        // unlocks it.
        Assert.True(ate(() => t.rigid.velocity == Vector2.zero, 300));
        float y = t.transform.position.y;
        Assert.True(y > -2 && y < -1);
        executar("quadros 20");
        Assert.Equal(y, t.transform.position.y);

        executar("clicar rcritica");
        Assert.False(r.varlock);
        Assert.Equal(Color.green, r.GetComponent<SpriteRenderer>().color);
        Assert.True(ate(() => t.na_regiao, 300));
    }

    [Fact]
    public void alternancia_clique_gira_a_regiao_e_so_passam_as_threads_da_direcao_dela()
    {
        threads_comunicacao t = abrir_jogo(1, "left", 1, "return");
        Assert.Equal("alternancia", Motor.cena);
        rcritica_comunicacao r = de<rcritica_comunicacao>("rcritica");
        Assert.Equal(4, r.dir);
        Assert.True(ate(() => t.rigid.velocity == Vector2.zero, 300));
        Assert.True(t.transform.position.y > -2);
        Assert.False(t.na_regiao);

        // Each click turns the region to another direction, the first from 4 to -3. Only the
        // fourth matches the thread's direction and lets it in.
        executar("clicar rcritica");
        Assert.Equal(-3, r.dir);
        Assert.Equal(-45, r.transform.rotation.eulerAngles.z);
        executar("clicar rcritica", "clicar rcritica", "quadros 10");
        Assert.Equal(Vector2.zero, t.rigid.velocity);
        executar("clicar rcritica");
        Assert.Equal(t.dir, r.dir);
        Assert.True(ate(() => t.na_regiao, 100));
    }

    [Fact]
    public void tutorial_mostra_as_caixas_e_a_thread_parada_nao_morre()
    {
        threads_comunicacao t = abrir_jogo(0, "right", 2, "t");
        Assert.Equal("tutorial_sleep", Motor.cena);
        Assert.Contains("texto: Clique numa thread", tela());
        // In the tutorial a paused thread survives 600 frames, where the game ends within 500.
        executar("clicar thread(Clone)", "quadros 600");
        Assert.False(t.dead);
        Assert.Equal(t.marrom, t.GetComponent<SpriteRenderer>().sprite);
        executar("tecla return", "quadros 2", "tecla return", "quadros 2", "tecla return", "quadros 1");
        Assert.Equal("menu_sleep", Motor.cena);
    }
}
