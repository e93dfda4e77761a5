// Stand-in for the Unity engine: camera, sprites, sound, bodies, box colliders and the GUI label.
// Nothing is drawn or heard: the values stay for the example to print.
namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (o.GetComponent<Camera>() != null)
                        return o.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float escala = Screen.height / (2 * orthographicSize);
            return new Vector3((position.x - transform.position.x) * escala + Screen.width / 2f,
                (position.y - transform.position.y) * escala + Screen.height / 2f, position.z);
        }
    }

    public class Sprite : Object
    {
        // sem arte: um sprite em branco, so com o nome
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Component
    {
        public bool mute;
        public float volume = 1;
        public int tocadas;

        public void Play()
        {
            // Play only counts calls in tocadas and no sound is played, unlike Unity's
            // AudioSource.
            tocadas++;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // uma caixa: size na escala do objeto, centrada na posicao
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 minimo
        {
            get { return new Vector2(transform.position.x - meia_largura(), transform.position.y - meia_altura()); }
        }

        internal Vector2 maximo
        {
            get { return new Vector2(transform.position.x + meia_largura(), transform.position.y + meia_altura()); }
        }

        float meia_largura()
        {
            return System.Math.Abs(size.x * transform.localScale.x) / 2;
        }

        float meia_altura()
        {
            return System.Math.Abs(size.y * transform.localScale.y) / 2;
        }

        internal bool sobrepoe(Collider2D outra)
        {
            if (gameObject == outra.gameObject || (GetComponent<Rigidbody2D>() == null && outra.GetComponent<Rigidbody2D>() == null))
                return false;
            return minimo.x < outra.maximo.x && outra.minimo.x < maximo.x && minimo.y < outra.maximo.y && outra.minimo.y < maximo.y;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // a primeira caixa que o segmento cruza, contada do inicio (uma caixa que contem o inicio e achada logo)
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float primeira = 2;
            foreach (GameObject o in Motor.objetos)
            {
                Collider2D caixa = o.GetComponent<Collider2D>();
                if (caixa == null)
                    continue;
                float t = entrada(caixa, start, end);
                if (t < primeira)
                {
                    primeira = t;
                    hit.collider = caixa;
                }
            }
            return hit;
        }

        // fracao do segmento em que ele entra na caixa; 2 quando nao a cruza
        static float entrada(Collider2D caixa, Vector2 inicio, Vector2 fim)
        {
            float[] p = { inicio.x, inicio.y };
            float[] d = { fim.x - inicio.x, fim.y - inicio.y };
            float[] menor = { caixa.minimo.x, caixa.minimo.y };
            float[] maior = { caixa.maximo.x, caixa.maximo.y };
            float t0 = 0, t1 = 1;
            for (int eixo = 0; eixo < 2; eixo++)
            {
                if (d[eixo] == 0)
                {
                    if (p[eixo] < menor[eixo] || p[eixo] > maior[eixo])
                        return 2;
                    continue;
                }
                float ta = (menor[eixo] - p[eixo]) / d[eixo];
                float tb = (maior[eixo] - p[eixo]) / d[eixo];
                t0 = System.Math.Max(t0, System.Math.Min(ta, tb));
                t1 = System.Math.Min(t1, System.Math.Max(ta, tb));
            }
            return t0 <= t1 ? t0 : 2;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        // guarda o texto do quadro para a tela do exemplo
        public static void Label(Rect position, string text)
        {
            // Label draws nothing and ignores position: it only records the text for the example's
            // screen, unlike Unity, which draws the text in that rectangle.
            Motor.textos.Add(text);
        }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds argument is ignored and nothing is stored, unlike Unity, where yielding a
        /// WaitForSeconds suspends a coroutine for that time.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }
}
