using UnityEngine;
using Xunit;

// o motor substituto tem um so mundo: os testes rodam um de cada vez
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// abre o jogo do zero e o joga pelos comandos do exemplo, como um jogador
static class apoio
{
    public static void abrir(int semente)
    {
        PlayerPrefs.DeleteAll();
        Random.InitState(semente);
        exemplo.iniciar();
        executar("quadros 2");
    }

    public static void executar(params string[] comandos)
    {
        foreach (string comando in comandos)
            Assert.Equal("", exemplo.executar(comando));
    }

    public static string tela()
    {
        return exemplo.executar("tela");
    }

    public static T de<T>(string nome) where T : class
    {
        return exemplo.achar(nome).GetComponent<T>();
    }

    // roda quadros ate a condicao valer, no maximo n
    public static bool ate(System.Func<bool> condicao, int n)
    {
        for (int i = 0; i < n && !condicao(); i++)
            executar("quadros 1");
        return condicao();
    }

    public static int quantos(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }
}
