// Stand-in for Unity (not Unity itself): the host that plays a player's input, one command a line.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static bool Running = true;
        public static readonly List<string> Errors = new List<string>();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static void Run(TextReader input)
        {
            string line;
            while (Running && (line = input.ReadLine()) != null) Console.Write(Exec(line));
        }

        /// <summary>Runs one command and returns what it prints.</summary>
        public static string Exec(string line)
        {
            string[] a = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) return "";
            try
            {
                switch (a[0])
                {
                    case "load":
                        SceneManager.LoadScene(a[1]);
                        Frames(2);
                        break;
                    case "key":
                        Input.keys.Add(Enum.Parse<KeyCode>(a[1]));
                        Frames(1);
                        break;
                    case "axis":
                        Input.axes[a[1]] = float.Parse(a[2], Inv);
                        break;
                    case "click":
                    case "rclick":
                        int button = a[0] == "click" ? 0 : 1;
                        Input.buttons[button] = true;
                        Engine.mouse = (Find(a[1]), button == 0 ? "OnMouseDown" : "OnMouseOver");
                        Frames(1);
                        break;
                    case "wait":
                        Frames((int)MathF.Round(float.Parse(a[1], Inv) / Time.deltaTime));
                        break;
                    case "set":
                        object target = Part(a[1], a[2]);
                        string value = string.Join(" ", a.Skip(4));
                        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                        if (target.GetType().GetField(a[3], flags) is FieldInfo f) f.SetValue(target, Parse(value, f.FieldType));
                        else if (target.GetType().GetProperty(a[3], flags) is PropertyInfo p) p.SetValue(target, Parse(value, p.PropertyType));
                        else throw new ArgumentException($"{a[2]} has no {a[3]}");
                        break;
                    case "call":
                        object owner = Part(a[1], a[2]);
                        MethodInfo m = owner.GetType().GetMethods().First(x => x.Name == a[3] && x.GetParameters().Length == a.Length - 4);
                        m.Invoke(owner, a.Length == 4 ? null : new[] { Parse(a[4], m.GetParameters()[0].ParameterType) });
                        break;
                    case "show":
                        return Show(Find(a[1]));
                    case "quit":
                        Running = false;
                        break;
                    default:
                        return $"unknown command: {a[0]}\n";
                }
            }
            catch (Exception e)
            {
                return $"error: {(e as TargetInvocationException)?.InnerException?.Message ?? e.Message}\n";
            }
            return "";
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count && Running; i++) Engine.Frame();
        }

        static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no active object {name}");

        static Component Part(string obj, string component) =>
            Find(obj).components.FirstOrDefault(c => c.GetType().Name == component) ?? throw new ArgumentException($"{obj} has no {component}");

        static object Parse(string s, Type t)
        {
            if (t == typeof(Vector3) || t == typeof(Vector2))
            {
                float[] v = s.Split(',').Select(x => float.Parse(x, Inv)).ToArray();
                return t == typeof(Vector2) ? new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v[2]);
            }
            return t.IsEnum ? Enum.Parse(t, s) : Convert.ChangeType(s, t, Inv);
        }

        // Each component with its public fields and properties.
        static string Show(GameObject g)
        {
            var text = new StringBuilder($"{g.name} (tag {g.tag})\n");
            foreach (Component c in g.components)
            {
                text.Append("  ").Append(c.GetType().Name).Append(':');
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
                    foreach (FieldInfo f in t.GetFields(flags)) text.Append($" {f.Name}={Format(f.GetValue(c))}");
                    foreach (PropertyInfo p in t.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0))
                        text.Append($" {p.Name}={Format(p.GetValue(c))}");
                }
                text.Append('\n');
            }
            return text.ToString();
        }

        static string Format(object v) => v switch
        {
            null => "null",
            string s => s,
            Object o => o ? o.name : "destroyed",
            IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
            IFormattable f => f.ToString(null, Inv),
            _ => v.ToString(),
        };
    }
}
