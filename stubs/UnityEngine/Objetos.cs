// Stand-in for the Unity engine: objects, components and scripts, only what the game's scripts call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Motor.copiar(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Motor.copiar(original, position, rotation);
        }

        // como no motor, o objeto so sai da cena no fim do quadro
        public static void Destroy(GameObject obj)
        {
            // Here the object is only marked, and no OnDestroy message is ever sent, unlike Unity,
            // which calls OnDestroy on the scripts of a destroyed object.
            obj.destruir = true;
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.manter = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> componentes = new List<Component>();
        internal bool destruir;
        internal bool manter;

        public GameObject(string name) : this(name, false)
        {
        }

        // um prefab fica fora da cena: nao e atualizado nem achado pela tag
        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab)
                Motor.objetos.Add(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in componentes)
                if (c is T achado)
                    return achado;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            componentes.Add(c);
            return c;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag is accepted here, and one that nothing carries gives an empty array, while
            // Unity throws for a tag not defined in the project.
            return Motor.objetos.FindAll(o => o.tag == tag).ToArray();
        }

        public void SendMessage(string methodName)
        {
            enviar(methodName);
        }

        internal void enviar(string metodo, params object[] argumentos)
        {
            foreach (Component c in componentes.ToArray())
                if (c is MonoBehaviour script)
                    script.receber(metodo, argumentos);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal Component clonar()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component
    {
        internal bool iniciado;
        static Dictionary<(System.Type, string), MethodInfo> metodos = new Dictionary<(System.Type, string), MethodInfo>();

        // as mensagens (Start, Update, OnGUI, OnMouseDown...) sao achadas por reflexao, privadas ou nao
        internal void receber(string nome, object[] argumentos)
        {
            System.Type tipo = GetType();
            if (!metodos.TryGetValue((tipo, nome), out MethodInfo metodo))
            {
                metodo = tipo.GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                metodos[(tipo, nome)] = metodo;
            }
            if (metodo != null)
                metodo.Invoke(this, BindingFlags.DoNotWrapExceptions, null, metodo.GetParameters().Length == 0 ? null : argumentos, null);
        }
    }
}
