/*
 * Plays the process scheduler game, opened from the first menu, and its tutorial. It covers
 * processes sent to the CPU by clicks, blocked and waking processes that need a click, the limit
 * zone that ends the game, and the best score kept in PlayerPrefs across a reopening. processo(k)
 * returns the script of the object found as processo(Clone)#k.
 */
using UnityEngine;
using Xunit;
using static apoio;

public class escalonador
{
    static processos_escalonador processo(int k)
    {
        return de<processos_escalonador>("processo(Clone)#" + k);
    }

    [Fact]
    public void processo_pronto_vai_para_a_cpu_livre_que_gira_enquanto_ele_encolhe_e_pontua()
    {
        abrir(7);
        // The menu button and the return key both open the game, and ten frames let the processes
        // appear.
        executar("clicar menu_botao", "quadros 10");
        Assert.Equal("escalonador", Motor.cena);
        processos_escalonador primeiro = processo(1), segundo = processo(2);
        Assert.Equal(1, primeiro.estado);
        Assert.Equal(1, segundo.estado);
        float tamanho = primeiro.tamanho;

        // The first click sends a ready process to the free CPU. The second process, clicked after
        // it, stays in state 1 while the CPU is processing.
        executar("clicar processo(Clone)", "clicar processo(Clone)#2", "quadros 5");
        cpu_escalonador cpu = de<cpu_escalonador>("cpu");
        Assert.Equal(2, primeiro.estado);
        Assert.Equal(1, segundo.estado);
        Assert.True(cpu.processando);
        Assert.True(primeiro.transform.localScale.y < tamanho);
        Assert.True(cpu.transform.rotation.eulerAngles.z > 0);
        Assert.Contains("texto: Pontuação: " + de<placar>("placar").pontuacao, tela());

        // A finished process leaves the scene, so when only one remains the CPU is free again.
        Assert.True(ate(() => quantos("processos") == 1, 200));
        Assert.False(cpu.processando);
        Assert.True(de<placar>("placar").pontuacao > 5);
    }

    [Fact]
    public void processo_bloqueado_ou_acordando_pisca_e_pede_um_clique()
    {
        abrir(36);
        // With seed 36 the clicked process goes to state 4 and blinks red and green until it is
        // clicked.
        executar("tecla return", "quadros 10", "clicar processo(Clone)", "quadros 2");
        processos_escalonador p = processo(1);
        Assert.Equal(4, p.estado);
        SpriteRenderer spr = p.GetComponent<SpriteRenderer>();
        Assert.True(ate(() => spr.sprite == p.vermelho, 4));
        Assert.True(ate(() => spr.sprite == p.verde, 4));
        executar("clicar processo(Clone)");
        Assert.Equal(0, p.estado);
        Assert.False(de<cpu_escalonador>("cpu").processando);

        // It later reaches state 3, blinking yellow and light blue, and a click makes it ready
        // again.
        Assert.True(ate(() => p.estado == 3, 400));
        Assert.True(ate(() => spr.sprite == p.amarelo, 4));
        Assert.True(ate(() => spr.sprite == p.celeste, 4));
        executar("clicar processo(Clone)");
        Assert.Equal(1, p.estado);
    }

    [Fact]
    public void processo_esquecido_na_zona_de_limite_a_deixa_preta_e_acaba_o_jogo()
    {
        abrir(0);
        executar("tecla return");
        limite_escalonador limite = de<limite_escalonador>("limite");
        // Left alone, the limit zone turns red within 500 frames and later dies and goes black.
        // Two frames after that, the game is lost.
        Assert.True(ate(() => limite.GetComponent<SpriteRenderer>().sprite == limite.vermelho, 500));
        Assert.False(limite.dead);
        Assert.True(ate(() => limite.dead, 300));
        Assert.Equal(limite.preto, limite.GetComponent<SpriteRenderer>().sprite);
        executar("quadros 2");
        Assert.True(de<placar>("placar").derrota);
        Assert.Contains("texto: Fim de jogo!", tela());
        Assert.True(ate(() => Motor.cena == "menu_escalonador", 200));
    }

    [Fact]
    public void recorde_gravado_no_fim_vale_depois_de_reabrir_e_o_som_toca_quando_batido()
    {
        abrir(7);
        executar("tecla return", "quadros 10", "clicar processo(Clone)");
        Assert.True(ate(() => quantos("processos") == 1, 200));
        int pontos = de<placar>("placar").pontuacao;
        // abrir cleared PlayerPrefs, so the best score shown is this run's.
        Assert.Contains("texto: Melhor placar: " + pontos, tela());
        Assert.True(ate(() => de<placar>("placar").derrota, 1000));
        Assert.True(ate(() => Motor.cena == "menu_escalonador", 200));
        executar("quadros 2");
        Assert.Equal(1, quantos("musica_dominante"));
        executar("tecla escape");

        // Reopening without abrir keeps PlayerPrefs, so the saved best score is still shown. With
        // the same seed and clicks, the first finished process does not beat it, and the sound
        // plays only after the second.
        Random.InitState(7);
        exemplo.iniciar();
        executar("quadros 2", "tecla return", "quadros 10");
        Assert.Contains("texto: Melhor placar: " + pontos, tela());
        executar("clicar processo(Clone)");
        Assert.True(ate(() => quantos("processos") == 1, 200));
        Assert.Equal(0, de<AudioSource>("som_recorde").tocadas);
        executar("clicar processo(Clone)");
        Assert.True(ate(() => de<placar>("placar").pontuacao > pontos, 100));
        executar("quadros 1");
        Assert.Equal(1, de<AudioSource>("som_recorde").tocadas);
        // Escape inside the game returns to its menu, while escape in a menu closes the game.
        executar("tecla escape", "quadros 2");
        Assert.Equal("menu_escalonador", Motor.cena);
    }

    [Fact]
    public void tutorial_anda_pelas_caixas_sem_bloqueio_nem_fim_de_jogo_e_volta_ao_menu_sem_musica()
    {
        abrir(0);
        executar("tecla t", "quadros 2");
        Assert.Equal("tutorial_escalonador", Motor.cena);
        Assert.Equal(1, quantos("musica"));
        Assert.Contains("texto: Os programas lancam processos", tela());
        executar("tecla return", "quadros 2");
        Assert.Contains("texto: Vermelho piscando", tela());
        executar("clicar botao", "quadros 1");
        Assert.Contains("texto: Nao deixe processos", tela());

        // In the tutorial a clicked process never reaches state 0, and after 800 frames the limit
        // zone still has tempo 1 with no defeat.
        executar("clicar processo(Clone)", "quadros 800");
        limite_escalonador limite = de<limite_escalonador>("limite");
        Assert.Equal(1, limite.tempo);
        Assert.False(limite.dead);
        Assert.False(de<placar>("placar").derrota);
        foreach (GameObject o in GameObject.FindGameObjectsWithTag("processos"))
            Assert.NotEqual(0, o.GetComponent<processos_escalonador>().estado);

        // Leaving the tutorial also removes the music object.
        executar("tecla return", "quadros 1");
        Assert.Equal("menu_escalonador", Motor.cena);
        Assert.Equal(0, quantos("musica"));
    }
}
