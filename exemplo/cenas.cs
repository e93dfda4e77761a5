/*
 * Builds every scene of the game in code. registrar stores one builder delegate per scene name in
 * Motor.cenas, and loading a scene runs that delegate, which creates GameObjects through the small
 * helpers below and wires script fields to those objects and to each other. Game numbers 0 to 4
 * index jogos and titulos. Menu names ("menu_" + entry), game names and tutorial names
 * ("tutorial_" + entry) are all built from jogos, so the keys stored here match the names the
 * menus, placares and tutorials later load. registrar has to run before Motor.carregar_cena is
 * asked for any of these names.
 */
using System.Reflection;
using UnityEngine;

// As cenas do jogo, montadas em codigo no lugar dos arquivos .unity do motor:
// so os objetos e campos que os scripts usam, com sprites em branco.
public static class cenas
{
    /// <summary>
    /// Order matters: index 0 is "escalonador", 1 is "semaforos" and 2 to 4 are the modes of
    /// comunicacao, which uses 2 + modo both here and in placar_jogo. titulos must stay parallel,
    /// one title per entry.
    /// </summary>
    static readonly string[] jogos = { "escalonador", "semaforos", "sleep", "lock", "alternancia" };
    static readonly string[] titulos = { "Escalonador de processos", "Semaforos", "Sleep e wakeup", "Variavel de trava", "Alternancia estrita" };

    public static void registrar()
    {
        Motor.cenas["inicio"] = inicio;
        for (int i = 0; i < jogos.Length; i++)
        {
            // Each lambda needs its own copy, because a C# for variable is one variable for the
            // whole loop. Capturing i would make every menu see jogos.Length and index past the
            // end of the array.
            int jogo = i;
            Motor.cenas["menu_" + jogos[jogo]] = () => menu_jogo(jogo);
        }
        Motor.cenas["escalonador"] = () => escalonador(false);
        Motor.cenas["tutorial_escalonador"] = () => escalonador(true);
        Motor.cenas["semaforos"] = () => semaforos(false);
        Motor.cenas["tutorial_semaforos"] = () => semaforos(true);
        // Mode m is registered under jogos[2 + m], each with a tutorial_ twin: 0 gives "sleep", 1
        // "lock" and 2 "alternancia". m is copied for the same capture reason as jogo.
        for (int modo = 0; modo < 3; modo++)
        {
            int m = modo;
            Motor.cenas[jogos[2 + m]] = () => comunicacao(m, false);
            Motor.cenas["tutorial_" + jogos[2 + m]] = () => comunicacao(m, true);
        }
    }

    /// <summary>
    /// Every object starts at z 0, and the tag defaults to "Untagged" when none is given.
    /// </summary>
    static GameObject objeto(string nome, float x, float y, string tag = "Untagged")
    {
        GameObject o = new GameObject(nome);
        o.tag = tag;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    // acrescenta o script e da a cada campo Sprite um sprite em branco com o nome do campo
    static T script<T>(GameObject o) where T : MonoBehaviour, new()
    {
        T s = o.AddComponent<T>();
        // GetFields() with no flags returns only public fields, so private Sprite fields stay
        // null. Fields of other types keep their defaults.
        foreach (FieldInfo campo in typeof(T).GetFields())
            if (campo.FieldType == typeof(Sprite))
                campo.SetValue(s, new Sprite(campo.Name));
        return s;
    }

    static GameObject relogio(string nome, float wait, int set_count)
    {
        // Returns the GameObject rather than the clock, because callers store objects in their
        // clock fields.
        clock c = script<clock>(objeto(nome, 0, 0));
        c.wait = wait;
        c.set_count = set_count;
        return c.gameObject;
    }

    static GameObject imagem(GameObject o, string sprite)
    {
        o.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        return o;
    }

    // caixa de colisao; os corpos que se movem levam um Rigidbody2D
    static void caixa(GameObject o, float largura, float altura, bool corpo)
    {
        // Size is in the object's own units. In Motor.gatilhos two boxes only touch when at least
        // one has a Rigidbody2D, so walls and zones built with corpo false react only to bodies.
        o.AddComponent<Collider2D>().size = new Vector2(largura, altura);
        if (corpo)
            o.AddComponent<Rigidbody2D>();
    }

    static GameObject som(string nome)
    {
        GameObject o = objeto(nome, 0, 0);
        o.AddComponent<AudioSource>();
        return o;
    }

    static GameObject prefab(string nome, string tag = "Untagged")
    {
        GameObject o = Motor.prefab(nome);
        o.tag = tag;
        return o;
    }

    static void texto(GameObject o, string msg)
    {
        // Adds a mensagem to the object it is given instead of making a new one, so callers can
        // put text on prefabs and boxes they already built.
        mensagem m = script<mensagem>(o);
        m.msg = msg;
        m.dim = 1;
    }

    static void camera()
    {
        // The MainCamera tag is what Camera.main searches for.
        GameObject o = objeto("camera", 0, 0, "MainCamera");
        o.AddComponent<Camera>();
        script<ajuste_camera>(o);
    }

    static void inicio()
    {
        // Both recorde and musica get persistente, and the instanctwarp is pointed at the first
        // game's menu, menu_escalonador.
        GameObject lista_recorde = objeto("recorde", 0, 0, "recorde");
        script<recorde>(lista_recorde);
        script<persistente>(lista_recorde);
        GameObject trilha = objeto("musica", 0, 0, "musica");
        script<musica>(trilha).id = 1;
        script<persistente>(trilha);
        script<instanctwarp>(objeto("instanctwarp", 0, 0)).level = "menu_" + jogos[0];
    }

    // os menus formam um anel: setas para o anterior e o proximo
    static void menu_jogo(int jogo)
    {
        menu m = script<menu>(objeto("menu", 0, 0));
        m.level = jogos[jogo];
        m.tutorial = "tutorial_" + jogos[jogo];
        // Adding jogos.Length before subtracting keeps the modulo operand non-negative. For jogo
        // 0, prev is (0 + 5 - 1) % 5 = 4, which is menu_alternancia, and next is 1,
        // menu_semaforos. For jogo 4, next wraps to 0.
        m.prev = "menu_" + jogos[(jogo + jogos.Length - 1) % jogos.Length];
        m.next = "menu_" + jogos[(jogo + 1) % jogos.Length];
        script<sair>(objeto("sair", 0, 0));
        script<menu_botao>(objeto("menu_botao", 0, -2)).level = jogos[jogo];
        script<sair_botao>(objeto("sair_botao", 0, -3));
        script<zoom>(objeto("zoomin", 6, -4)).zoomin = true;
        script<zoom>(objeto("zoomout", 7, -4));
        script<gravar_configuracao>(objeto("gravar_configuracao", 8, -4));
        camera();
        texto(objeto("mensagem", 0, 3), titulos[jogo] + " - Enter: jogar, T: tutorial, setas: outros jogos, Esc: sair");
        script<objgiratorio>(objeto("objgiratorio", 0, 0)).clock = relogio("relogio", 0.1f, 0);
        GameObject dominante = objeto("musica_dominante", 0, 0, "musica_dominante");
        script<musica_dominante>(dominante).id = 1;
        script<persistente>(dominante);
    }

    // placar, camera e o game over, comuns aos jogos
    static GameObject placar_jogo(int jogo)
    {
        camera();
        // One gameover prefab holds three scripts: gameover, whose clock points back at this same
        // object; a clock with wait 0.3 and set_count 10; and the "Fim de jogo!" text.
        GameObject fim = prefab("gameover");
        gameover g = script<gameover>(fim);
        g.clock = fim;
        g.menu = "menu_" + jogos[jogo];
        clock contagem = script<clock>(fim);
        contagem.wait = 0.3f;
        contagem.set_count = 10;
        texto(fim, "Fim de jogo!");

        GameObject o = objeto("placar", -8, 5);
        o.AddComponent<AudioSource>();
        placar p = script<placar>(o);
        p.jogo = jogo;
        // placar and gameover share one menu name, built from the game number.
        p.menu = g.menu;
        p.clock = relogio("relogio_placar", 0.3f, 0);
        p.gameover = fim;
        p.som_recorde = som("som_recorde");
        return o;
    }

    // caixas de texto do tutorial: Enter ou o botao abrem a proxima; a segunda mostra junto uma dica;
    // a ultima volta ao menu e apaga a musica do tutorial
    static void tutorial(string menu, string dica, params string[] textos)
    {
        GameObject botao = imagem(objeto("botao", 8, -5, "botao"), "botao");
        script<botao_clique>(botao);
        GameObject trilha = objeto("musica", 0, 0, "musica");
        script<musica>(trilha).id = 2;
        script<persistente>(trilha);
        GameObject proxima = null;
        // Boxes are built from last to first so each can hold its successor, which is kept in
        // proxima. With three texts, caixa_3 comes first with no successor, so muda_cena and fim
        // are true. Then caixa_2 points at caixa_3, and last caixa_1, a plain object at (0, 4),
        // points at caixa_2.
        for (int i = textos.Length - 1; i >= 0; i--)
        {
            GameObject o = i == 0 ? objeto("caixa_1", 0, 4) : prefab("caixa_" + (i + 1));
            texto(o, textos[i]);
            caixa_de_texto c = script<caixa_de_texto>(o);
            c.proximo = proxima != null;
            c.proximo_texto = proxima;
            c.muda_cena = proxima == null;
            c.fim = proxima == null;
            c.prox_cena = menu;
            // The hint goes with the second box only, so with fewer than two texts no dica prefab
            // is made.
            if (i == 1)
            {
                c.simultaneo = true;
                c.simultaneo_texto = prefab("dica");
                texto(c.simultaneo_texto, dica);
            }
            proxima = o;
        }
    }

    // a zona de limite fica sobre o primeiro programa: o processo que espera ali gasta o tempo dela
    static void escalonador(bool tutorial)
    {
        // placar_jogo also makes the camera and the game-over object, which is why each game
        // builder calls it first.
        GameObject placar = placar_jogo(0);
        GameObject cpu = imagem(objeto("cpu", 0, 3), "cpu");
        cpu_escalonador c = script<cpu_escalonador>(cpu);
        c.placar = placar;
        c.clock = relogio("relogio_cpu", 0, 0);

        // The process is set up on the prefab itself, with tag processos: sprite, body, sound and
        // script fields.
        GameObject processo = imagem(prefab("processo", "processos"), "amarelo");
        caixa(processo, 1, 1, true);
        processo.AddComponent<AudioSource>();
        processos_escalonador p = script<processos_escalonador>(processo);
        p.clock = relogio("relogio_processos", 0, 0);
        p.clock2 = relogio("relogio_bloqueio", 0.1f, 1);
        p.som_bloquear = som("som_bloquear");
        p.velocidade = 0.005f;
        p.estado = 1;
        p.tutorial = tutorial;

        // Two programs at x = 8 * i - 4, that is (-4, -2) and (4, -2), each with its own clock.
        for (int i = 0; i < 2; i++)
        {
            programa_escalonador programa = script<programa_escalonador>(objeto("programa_" + (i + 1), 8 * i - 4, -2, "programas"));
            programa.processo = processo;
            programa.cpu = cpu;
            programa.clock = relogio("relogio_programa_" + (i + 1), 0.1f, 1);
            programa.intensidade = 3;
            programa.aumento = 1;
            programa.aumento_processo = 2;
            programa.tamanho_max = 5;
        }

        // Same position as programa_1, with a 2 by 2 box and no body.
        GameObject zona = imagem(objeto("limite", -4, -2), "azul");
        caixa(zona, 2, 2, false);
        zona.AddComponent<AudioSource>();
        limite_escalonador limite = script<limite_escalonador>(zona);
        limite.cpu = cpu;
        limite.clock = relogio("relogio_limite", 0, 0);
        limite.tutorial = tutorial;

        if (tutorial)
            cenas.tutorial("menu_escalonador", "Vermelho piscando: o processo quer deixar a CPU; clique nele.",
                "Os programas lancam processos. Amarelo: pronto; clique nele para leva-lo a CPU livre.",
                "Verde: na CPU; ele encolhe e voce pontua. Celeste: bloqueado; quando piscar, clique para deixa-lo pronto.",
                "Nao deixe processos esperando na zona de limite: ela fica vermelha e, no fim, preta. Enter: voltar ao menu.");
    }

    static readonly string[] ajuda_comunicacao =
    {
        "Clique numa thread fora da regiao critica para para-la (sleep); outro clique a acorda (wakeup).",
        "Clique na regiao critica para tranca-la (vermelho) e destranca-la (verde): as threads perto dela param.",
        "Clique na regiao critica para gira-la: so seguem as threads da direcao dela; as outras esperam."
    };

    // sleep/wakeup (modo 0), variavel de trava (1) e alternancia estrita (2): geradores nos quatro lados
    // lancam threads para a regiao critica, no centro; as bordas alem dela apagam as que passaram
    static void comunicacao(int modo, bool tutorial)
    {
        GameObject placar = placar_jogo(2 + modo);
        GameObject regiao = imagem(objeto("rcritica", 0, 0), "rcritica");
        caixa(regiao, 1, 1, false);
        regiao.AddComponent<AudioSource>();
        rcritica_comunicacao r = script<rcritica_comunicacao>(regiao);
        r.sem = 1;
        r.modo = modo;
        r.placar = placar;
        // imagem points back at the region's own object.
        r.imagem = regiao;

        GameObject thread = imagem(prefab("thread", "threads"), "branco");
        caixa(thread, 0.5f, 0.5f, true);
        thread.AddComponent<AudioSource>();
        threads_comunicacao t = script<threads_comunicacao>(thread);
        t.clock = relogio("relogio_threads", 0.02f, 0);
        t.som_prioridade = som("som_prioridade");
        t.som_troca = som("som_troca");
        t.tutorial = tutorial;

        // Generators and their dir values pair by index. For i from 0 to 3 the formulas give (0,
        // -6), (-6, 0), (0, 6) and (6, 0): odd i sets x = 6 * (i - 2) and even i sets y = 6 * (i -
        // 1).
        int[] direcoes = { 0, 2, 4, -2 };
        for (int i = 0; i < 4; i++)
        {
            float x = i % 2 == 1 ? 6 * (i - 2) : 0;
            float y = i % 2 == 0 ? 6 * (i - 1) : 0;
            gera_threads g = script<gera_threads>(objeto("gera_threads_" + (i + 1), x, y, "gera_threads"));
            g.dir = direcoes[i];
            g.modo = modo;
            g.intensidade = 3;
            g.vida = 400;
            // valor_count differs per generator: 10, 20, 30 and 40.
            g.valor_count = 10 * (i + 1);
            g.vel = 1.5f;
            g.aumento_vel = 0.05f;
            g.desconto_vida = 10;
            g.threads = thread;
            g.rcritica = regiao;
            g.clock = relogio("relogio_gera_threads_" + (i + 1), 0.1f, 0);
            g.tutorial = tutorial;

            // The border sits 8 units out on the generator's axis, since Math.Sign of 0 is 0. The
            // generator at (0, -6) gets a 20 by 1 border at (0, -8), and the one at (-6, 0) gets a
            // 1 by 20 border at (-8, 0).
            GameObject borda = objeto("borda", 8 * System.Math.Sign(x), 8 * System.Math.Sign(y));
            caixa(borda, x == 0 ? 20 : 1, y == 0 ? 20 : 1, false);
            script<destruct>(borda);
        }

        // ajuda_comunicacao[modo] becomes the first box, so its entries must follow the mode
        // order.
        if (tutorial)
            cenas.tutorial("menu_" + jogos[2 + modo], "Uma thread parada perde vida; sem vida, o jogo acaba.",
                ajuda_comunicacao[modo],
                "Cada thread que entra na regiao critica soma pontos; duas la dentro quebram o semaforo.",
                "Enter: voltar ao menu.");
    }

    // o labirinto: cada # e uma parede (tag collider); R e a regiao critica, t uma thread.
    // A coluna j fica em x = j - 12 e a linha i em y = 5 - i
    static readonly string[] labirinto =
    {
        "#########################",
        "#...t...................#",
        "#.##########.##########.#",
        "#.##########.##########.#",
        "#.##########.##########.#",
        "#.......................#",
        "#.##########.##########.#",
        "#.##########.##########.#",
        "#...........R.......t...#",
        "#########################"
    };

    // semaforos: o jogador leva blocos de dados do labirinto a memoria, a direita, passando pela regiao
    // critica que as threads tambem ocupam; o timer corre ate a zona de timeover
    static void semaforos(bool tutorial)
    {
        GameObject placar = placar_jogo(1);
        // One blinking clock is shared by the data block and the player, and one clock by every
        // thread.
        GameObject relogio_piscar = relogio("relogio_piscar", 0.1f, 1);
        GameObject relogio_threads = relogio("relogio_threads", 0, 0);
        // Row 0 is at y 5 and row 9 at y -4, and the 25 columns span x -12 to 12.
        for (int i = 0; i < labirinto.Length; i++)
            for (int j = 0; j < labirinto[i].Length; j++)
                if (labirinto[i][j] == '#')
                {
                    // junta as paredes seguidas da linha numa so caixa
                    int fim = j;
                    // Merges a run of walls. In row 2, "#.##########.##########.#", the run from j
                    // 2 to 11 becomes one wall centred at (2 + 11) / 2 - 12 = -5.5 and 10 wide.
                    // Row 0 becomes a single wall 25 wide at x 0.
                    while (fim + 1 < labirinto[i].Length && labirinto[i][fim + 1] == '#')
                        fim++;
                    caixa(objeto("parede", (j + fim) / 2f - 12, 5 - i, "collider"), fim - j + 1, 1, false);
                    // Skips the merged cells, and the for loop's j++ then moves past the end of
                    // the run.
                    j = fim;
                }
                else if (labirinto[i][j] == 'R')
                {
                    // The only R, at row 8 column 12, lands at (0, -3).
                    GameObject regiao = imagem(objeto("rcritica", j - 12, 5 - i, "rcritica"), "rcritica");
                    caixa(regiao, 0.9f, 0.9f, false);
                    regiao.AddComponent<AudioSource>();
                    script<rcritica_semaforos>(regiao).sem = 1;
                }
                else if (labirinto[i][j] == 't')
                {
                    // The two t cells give threads at (-8, 4) and (8, -3). They are placed
                    // directly, not copied from a prefab.
                    GameObject thread = imagem(objeto("thread", j - 12, 5 - i, "threads"), "thread");
                    caixa(thread, 0.5f, 0.5f, true);
                    script<threads_semaforos>(thread).clock = relogio_threads;
                }

        GameObject dado = imagem(prefab("dado", "dado"), "azul");
        dado.transform.position = new Vector3(-6, -3, -0.5f);
        caixa(dado, 0.5f, 0.5f, false);
        dado_semaforos d = script<dado_semaforos>(dado);
        d.clock = relogio_piscar;
        d.tutorial = tutorial;
        // A copy of the configured prefab goes into the scene, renamed "dado" without the
        // "(Clone)" suffix. The player keeps the prefab itself in obj_dado.
        Object.Instantiate(dado).name = "dado";

        // The timer at (11, 6.5) has a body and the timeover zone at (-11, 6.5) has none. Only the
        // timer carries the Rigidbody2D that the contact check needs.
        GameObject timer = prefab("timer");
        timer.transform.position = new Vector3(11, 6.5f, 0);
        caixa(timer, 1, 1, true);
        script<timer_semaforos>(timer);
        caixa(objeto("timeover", -11, 6.5f, "timeover"), 1, 1, false);

        GameObject analogico = imagem(objeto("analogico", -10, -6.5f), "analogico");
        joystick controle = script<joystick>(objeto("joystick", -10, -6.5f));
        controle.analogico = analogico;
        controle.sensibilidade = 10;
        GameObject botao_mem = imagem(objeto("botao_mem", 10, -6.5f), "botao_mem");
        script<botao_clique>(botao_mem);

        GameObject jogador = imagem(objeto("player", -11, -3, "player"), "branco");
        caixa(jogador, 0.8f, 0.8f, true);
        jogador.AddComponent<AudioSource>();
        player_semaforos p = script<player_semaforos>(jogador);
        p.placar = placar;
        p.obj_dado = dado;
        p.timer = timer;
        p.clock = relogio_piscar;
        p.som_dado = som("som_dado");
        p.som_memoria = som("som_memoria");
        p.joystick = controle.gameObject;
        p.tutorial = tutorial;
        if (tutorial)
        {
            // no tutorial o jogador nao cria o timer: usa um da cena
            p.ponteiro = Object.Instantiate(timer);
            // The copy, not the prefab, gets the player and placar references.
            p.ponteiro.GetComponent<timer_semaforos>().player = jogador;
            p.ponteiro.GetComponent<timer_semaforos>().placar = placar;
        }

        // The checkpoint is 11 high at x 13, covering y -5.5 to 5.5, beside the 11 memory blocks
        // at x 14 from y -5 to 5.
        caixa(objeto("checkpoint", 13, 0, "checkpoint"), 1, 11, false);
        caixa(objeto("warp", 14, -6.5f, "warp"), 1, 1, false);
        for (int y = -5; y <= 5; y++)
        {
            GameObject bloco = imagem(objeto("mem", 14, y, "mem"), "branco");
            caixa(bloco, 1, 1, true);
            mem_semaforos m = script<mem_semaforos>(bloco);
            m.player = jogador;
            m.botao_mem = botao_mem;
            m.tutorial = tutorial;
        }

        if (tutorial)
            cenas.tutorial("menu_semaforos", "Espaco ou o botao de memoria giram a memoria ate um bloco com espaco.",
                "Mova o jogador com as setas ou o joystick e pegue o bloco de dados.",
                "Leve o dado ao checkpoint, ao lado da memoria, e entre num bloco que tenha espaco.",
                "Nao entre na regiao critica quando uma thread estiver nela. Enter: voltar ao menu.");
    }
}
