// Stand-in for the Unity engine: the world of one running game, its frame and its scenes.
// Not Unity's: the example host drives it (registers scenes, runs frames, reads the screen).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        public static List<GameObject> objetos = new List<GameObject>();
        public static List<string> textos = new List<string>();
        public static Dictionary<string, System.Action> cenas = new Dictionary<string, System.Action>();
        public static string cena;
        public static bool encerrado;
        internal static string cena_pendente;
        static HashSet<(Collider2D, Collider2D)> contatos = new HashSet<(Collider2D, Collider2D)>();
        static List<(GameObject, string)> cliques = new List<(GameObject, string)>();

        public static GameObject prefab(string nome)
        {
            return new GameObject(nome, true);
        }

        // esvazia o mundo, como ao abrir o jogo de novo
        public static void reiniciar()
        {
            objetos.Clear();
            textos.Clear();
            contatos.Clear();
            cliques.Clear();
            cena_pendente = null;
            encerrado = false;
            Input.limpar();
        }

        // OnMouseDown ou OnMouseUp: chega no proximo quadro, depois do Start e antes do Update, como no motor
        public static void mouse(GameObject alvo, string mensagem)
        {
            cliques.Add((alvo, mensagem));
        }

        public static void carregar_cena(string nome)
        {
            if (!cenas.ContainsKey(nome))
            {
                System.Console.WriteLine("cena desconhecida: " + nome);
                return;
            }
            foreach (GameObject o in objetos)
                if (!o.manter)
                    o.destruir = true;
            remover_destruidos();
            cena = nome;
            cenas[nome]();
        }

        public static void quadro()
        {
            List<MonoBehaviour> lista = scripts();
            foreach (MonoBehaviour s in lista)
                if (!s.iniciado)
                {
                    s.iniciado = true;
                    // Only Start, Update and OnGUI are sent each frame in this stub, so Awake and
                    // OnEnable never arrive. Unity calls them when a script is created or loaded.
                    s.receber("Start", null);
                }
            foreach ((GameObject alvo, string mensagem) clique in cliques.ToArray())
                if (objetos.Contains(clique.alvo))
                    clique.alvo.enviar(clique.mensagem);
            cliques.Clear();
            foreach (MonoBehaviour s in lista)
                s.receber("Update", null);

            foreach (GameObject o in objetos.ToArray())
            {
                Rigidbody2D corpo = o.GetComponent<Rigidbody2D>();
                if (corpo != null)
                    o.transform.position += new Vector3(corpo.velocity.x, corpo.velocity.y, 0) * Time.deltaTime;
            }
            gatilhos();

            textos.Clear();
            foreach (MonoBehaviour s in scripts())
                if (s.iniciado)
                    s.receber("OnGUI", null);

            remover_destruidos();
            Input.proximo_quadro();
            if (cena_pendente != null)
            {
                string nome = cena_pendente;
                cena_pendente = null;
                carregar_cena(nome);
            }
        }

        static List<MonoBehaviour> scripts()
        {
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject o in objetos)
                foreach (Component c in o.componentes)
                    if (c is MonoBehaviour s)
                        lista.Add(s);
            return lista;
        }

        // caixas que se sobrepoem, com ao menos um Rigidbody2D: Enter, Stay e Exit para os dois lados
        static void gatilhos()
        {
            List<Collider2D> caixas = new List<Collider2D>();
            foreach (GameObject o in objetos)
                if (o.GetComponent<Collider2D>() is Collider2D caixa)
                    caixas.Add(caixa);

            HashSet<(Collider2D, Collider2D)> novos = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < caixas.Count; i++)
                for (int j = i + 1; j < caixas.Count; j++)
                    if (caixas[i].sobrepoe(caixas[j]))
                        novos.Add((caixas[i], caixas[j]));

            foreach ((Collider2D a, Collider2D b) par in novos)
                avisar(par, contatos.Contains(par) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach ((Collider2D a, Collider2D b) par in contatos)
                if (!novos.Contains(par))
                    avisar(par, "OnTriggerExit2D");
            contatos = novos;
        }

        static void avisar((Collider2D a, Collider2D b) par, string mensagem)
        {
            par.a.gameObject.enviar(mensagem, par.b);
            par.b.gameObject.enviar(mensagem, par.a);
        }

        static void remover_destruidos()
        {
            foreach ((Collider2D a, Collider2D b) par in new List<(Collider2D, Collider2D)>(contatos))
                if (par.a.gameObject.destruir || par.b.gameObject.destruir)
                {
                    contatos.Remove(par);
                    if (!par.a.gameObject.destruir)
                        par.a.gameObject.enviar("OnTriggerExit2D", par.b);
                    if (!par.b.gameObject.destruir)
                        par.b.gameObject.enviar("OnTriggerExit2D", par.a);
                }
            objetos.RemoveAll(o => o.destruir);
        }

        // Instantiate: copia o objeto e seus componentes para a cena; o que apontava para o original
        // ou para um componente dele passa a apontar para a copia
        internal static GameObject copiar(GameObject original, Vector3 posicao, Quaternion rotacao)
        {
            GameObject copia = new GameObject(original.name + "(Clone)");
            copia.tag = original.tag;
            copia.componentes.Clear();
            foreach (Component c in original.componentes)
            {
                Component novo = c.clonar();
                novo.gameObject = copia;
                if (novo is MonoBehaviour s)
                    s.iniciado = false;
                copia.componentes.Add(novo);
            }
            copia.transform = copia.GetComponent<Transform>();
            copia.transform.position = posicao;
            copia.transform.rotation = rotacao;

            foreach (Component c in copia.componentes)
                for (System.Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo campo in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object valor = campo.GetValue(c);
                        if (valor == original)
                            campo.SetValue(c, copia);
                        else if (valor is Component alvo && alvo.gameObject == original)
                            campo.SetValue(c, copia.componentes[original.componentes.IndexOf(alvo)]);
                    }
            return copia;
        }
    }
}
