/*
 * Checks the menus reached right after opening: the ring of level menus, quitting, the zoom
 * buttons and their saved setting, and the menu's dominant music.
 */
using UnityEngine;
using Xunit;
using static apoio;

public class menus
{
    [Fact]
    public void inicio_abre_o_primeiro_menu_e_as_setas_andam_no_anel()
    {
        abrir(1);
        Assert.Equal("menu_escalonador", Motor.cena);
        Assert.Contains("texto: Escalonador de processos", tela());
        executar("tecla right");
        Assert.Equal("menu_semaforos", Motor.cena);
        // Two lefts from menu_semaforos wrap past menu_escalonador to menu_alternancia.
        executar("tecla left", "tecla left");
        Assert.Equal("menu_alternancia", Motor.cena);
        executar("tecla right");
        Assert.Equal("menu_escalonador", Motor.cena);
    }

    [Fact]
    public void escape_e_o_botao_sair_fecham_o_jogo()
    {
        abrir(1);
        executar("tecla escape");
        Assert.True(Motor.encerrado);
        abrir(1);
        executar("chamar sair_botao.fechar_aplicacao");
        Assert.True(Motor.encerrado);
    }

    [Fact]
    public void zoom_para_nos_limites_e_a_gravacao_vale_na_proxima_cena_e_depois_de_reabrir()
    {
        abrir(1);
        Camera camera = de<Camera>("camera");
        // The size stays within 1 to 20. Forty more zoomins stop at 20 and fifty zoomouts stop at
        // 1, and from there each zoomin adds 0.5, so one click gives 1.5.
        executar("clicar zoomin");
        Assert.Equal(5.5f, camera.orthographicSize);
        for (int i = 0; i < 40; i++)
            executar("clicar zoomin");
        Assert.Equal(20, camera.orthographicSize);
        for (int i = 0; i < 50; i++)
            executar("clicar zoomout");
        Assert.Equal(1, camera.orthographicSize);
        executar("clicar zoomin", "chamar gravar_configuracao.gravar", "tecla right", "quadros 1");
        Assert.Equal(1.5f, de<Camera>("camera").orthographicSize);

        executar("tecla escape");
        // Reopening without abrir keeps PlayerPrefs, so the saved 1.5 survives.
        exemplo.iniciar();
        executar("quadros 3");
        Assert.Equal(1.5f, de<Camera>("camera").orthographicSize);
    }

    [Fact]
    public void a_musica_dominante_do_menu_toma_o_lugar_da_inicial_e_as_setas_a_trocam()
    {
        abrir(1);
        // After one frame the starting music is gone and the dominant music has taken its place. A
        // scene change brings a new one.
        executar("quadros 1");
        Assert.Equal(0, quantos("musica"));
        GameObject dominante = exemplo.achar("musica_dominante");
        Assert.True(dominante.GetComponent<musica_dominante>().dominante);
        executar("tecla right", "quadros 2");
        Assert.Equal(1, quantos("musica_dominante"));
        Assert.NotSame(dominante, exemplo.achar("musica_dominante"));
    }
}
