/*
 * Command-line host for the game. iniciar registers the scenes, empties the world, reads saved
 * PlayerPrefs and opens inicio. Main then passes each input line to executar until
 * Application.Quit sets Motor.encerrado or the input ends, and finally saves PlayerPrefs. executar
 * turns a line into Input or Motor calls and runs frames; only tela and error replies produce
 * output.
 */
using System.Globalization;
using System.Text;
using UnityEngine;

// O exemplo faz o papel do motor hospedeiro: abre a cena inicio e le um comando por linha
// (teclas, cliques, mouse, botoes da interface, quadros) ate o Quit do jogo ou o fim da entrada.
public static class exemplo
{
    static void Main()
    {
        iniciar();
        string linha;
        while (!Motor.encerrado && (linha = System.Console.ReadLine()) != null)
            System.Console.Write(executar(linha));
        PlayerPrefs.Save();
    }

    // abre o jogo como se fosse a primeira vez: mundo vazio, PlayerPrefs lidas do arquivo, cena inicio
    public static void iniciar()
    {
        cenas.registrar();
        Motor.reiniciar();
        PlayerPrefs.carregar();
        Motor.carregar_cena("inicio");
    }

    public static string executar(string linha)
    {
        // Words are split on runs of spaces. Only the first two words are used, except by mouse,
        // which needs exactly three.
        string[] partes = linha.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0)
            return "";
        string comando = partes[0];
        string argumento = partes.Length > 1 ? partes[1] : "";
        if (comando == "tela")
            return tela();
        // A quadros command with an unreadable count falls through to the unknown-command reply.
        if (comando == "quadros" && int.TryParse(argumento, out int n))
            quadros(n);
        else if (comando == "tecla" && argumento != "")
        {
            // The key is down and held during the one frame run here, and released when that frame
            // ends.
            Input.apertar(argumento);
            quadros(1);
        }
        else if (comando == "segurar" && argumento != "")
            Input.segurar(argumento);
        else if (comando == "soltar" && argumento != "")
            Input.soltar(argumento);
        else if (comando == "mouse" && partes.Length == 3 && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(partes[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            Input.mousePosition = new Vector3(x, y, 0);
        else if (comando == "clicar" || comando == "apertar_mouse" || comando == "soltar_mouse" || comando == "chamar")
        {
            // The target is a name, optionally with #k, and for chamar a .method part naming the
            // message to send.
            string[] alvo = argumento.Split('.');
            GameObject o = achar(alvo[0]);
            if (o == null)
                return "objeto desconhecido: " + alvo[0] + "\n";
            if (comando == "chamar")
                o.SendMessage(alvo.Length > 1 ? alvo[1] : "");
            if (comando == "clicar" || comando == "apertar_mouse")
                Motor.mouse(o, "OnMouseDown");
            // clicar delivers OnMouseDown in this frame and queues OnMouseUp for the next one,
            // because Motor.mouse only queues.
            if (comando == "clicar")
                quadros(1);
            if (comando == "clicar" || comando == "soltar_mouse")
                Motor.mouse(o, "OnMouseUp");
        }
        else
            return "comando desconhecido: " + linha + "\n";
        return "";
    }

    static void quadros(int n)
    {
        for (int i = 0; i < n && !Motor.encerrado; i++)
            Motor.quadro();
    }

    // um nome, ou nome#k para o k-esimo objeto com esse nome
    public static GameObject achar(string nome)
    {
        string[] partes = nome.Split('#');
        // k starts at the given index, or at 1 without a valid one, and each match counts it down.
        // So "thread#2" returns the second thread in Motor.objetos order, and an index of 0 or
        // below finds nothing.
        int k = partes.Length > 1 && int.TryParse(partes[1], out int indice) ? indice : 1;
        foreach (GameObject o in Motor.objetos)
            if (o.name == partes[0] && --k == 0)
                return o;
        return null;
    }

    static string tela()
    {
        StringBuilder saida = new StringBuilder("cena: " + Motor.cena + "\n");
        foreach (string texto in Motor.textos)
            saida.Append("texto: " + texto + "\n");
        foreach (GameObject o in Motor.objetos)
        {
            Vector3 p = o.transform.position;
            saida.Append(string.Format(CultureInfo.InvariantCulture, "objeto: {0} [{1}] ({2:0.##}, {3:0.##})", o.name, o.tag, p.x, p.y));
            // Rotation and camera zoom are printed only when present, using invariant culture and
            // at most two decimals.
            if (o.transform.rotation.eulerAngles.z != 0)
                saida.Append(string.Format(CultureInfo.InvariantCulture, " giro {0:0.##}", o.transform.rotation.eulerAngles.z));
            if (o.GetComponent<Camera>() != null)
                saida.Append(string.Format(CultureInfo.InvariantCulture, " zoom {0:0.##}", o.GetComponent<Camera>().orthographicSize));
            SpriteRenderer spr = o.GetComponent<SpriteRenderer>();
            if (spr != null)
                saida.Append(" sprite " + (spr.sprite == null ? "nenhum" : spr.sprite.name) + " cor " + spr.color);
            saida.Append("\n");
        }
        return saida.ToString();
    }
}
