// Stand-in for the Unity engine: keyboard and mouse, PlayerPrefs, Application and SceneManager.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return,
        T,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        static HashSet<string> seguradas = new HashSet<string>();
        static HashSet<string> apertadas = new HashSet<string>();
        static HashSet<string> soltar_depois = new HashSet<string>();
        public static Vector3 mousePosition;

        public static bool GetKey(string name)
        {
            return seguradas.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return apertadas.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            // Only four KeyCode members exist here, unlike Unity's full set. Each maps to a key
            // name in lower case with "arrow" removed, so RightArrow checks "right".
            return GetKeyDown(key.ToString().ToLower().Replace("arrow", ""));
        }

        // eixos das setas: -1, 0 ou 1
        public static float GetAxis(string axisName)
        {
            // The axis jumps straight to -1, 0 or 1, unlike Unity's keyboard axes, which ramp up
            // and back gradually.
            if (axisName == "Horizontal")
                return (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0);
            return (GetKey("up") ? 1 : 0) - (GetKey("down") ? 1 : 0);
        }

        // teclas com os nomes do motor: return, escape, space, t, left, right, up, down
        public static void segurar(string tecla)
        {
            seguradas.Add(tecla);
            apertadas.Add(tecla);
        }

        public static void soltar(string tecla)
        {
            seguradas.Remove(tecla);
        }

        // apertada e solta num so quadro
        public static void apertar(string tecla)
        {
            segurar(tecla);
            soltar_depois.Add(tecla);
        }

        internal static void proximo_quadro()
        {
            apertadas.Clear();
            seguradas.ExceptWith(soltar_depois);
            soltar_depois.Clear();
        }

        internal static void limpar()
        {
            proximo_quadro();
            seguradas.Clear();
            mousePosition = new Vector3();
        }
    }

    // guardadas num arquivo da pasta de trabalho: lidas ao abrir, gravadas no Quit e no fim do exemplo
    public static class PlayerPrefs
    {
        const string arquivo = "playerprefs.txt";
        static Dictionary<string, string> valores = new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return valores.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return HasKey(key) && int.TryParse(valores[key], out int valor) ? valor : 0;
        }

        public static float GetFloat(string key)
        {
            return HasKey(key) ? float.Parse(valores[key], System.Globalization.CultureInfo.InvariantCulture) : 0;
        }

        public static void SetInt(string key, int value)
        {
            valores[key] = value.ToString();
        }

        public static void SetFloat(string key, float value)
        {
            valores[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static void DeleteAll()
        {
            valores.Clear();
            File.Delete(arquivo);
        }

        public static void Save()
        {
            List<string> linhas = new List<string>();
            foreach (KeyValuePair<string, string> par in valores)
                linhas.Add(par.Key + "=" + par.Value);
            File.WriteAllLines(arquivo, linhas);
        }

        public static void carregar()
        {
            valores.Clear();
            if (File.Exists(arquivo))
                foreach (string linha in File.ReadAllLines(arquivo))
                    valores[linha.Split('=')[0]] = linha.Split('=')[1];
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            PlayerPrefs.Save();
            Motor.encerrado = true;
        }

        public static void LoadLevel(string name)
        {
            Motor.cena_pendente = name;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
