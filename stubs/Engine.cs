// Stand-in do Unity: o laco do motor (mensagens por nome, Invoke, passos fixos de tempo de jogo e fisica 2D simples)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> scene = new(); //objetos da cena carregada
    internal static List<GameObject> toDestroy = new();
    internal static List<Component> toAwake = new();
    internal static bool loading;
    static List<Component> toStart = new();
    static List<(MonoBehaviour who, string method, int at, int every)> invokes = new();
    static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new();
    static int now; //tempo de jogo, em passos fixos

    internal static List<GameObject> Active() => scene.Where(go => go.activeInHierarchy).ToList();

    // cria objetos novos; cada componente recebe Awake quando todos ja existem
    internal static void Load(Action build)
    {
        loading = true;
        build();
        loading = false;
        List<Component> awake = toAwake;
        toAwake = new();
        foreach (Component c in awake)
        {
            Send(c, "Awake");
        }
        toStart.AddRange(awake);
    }

    // esvazia a cena carregada
    internal static void Clear()
    {
        scene.Clear();
        toDestroy.Clear();
        toStart.Clear();
        invokes.Clear();
        touching.Clear();
    }

    internal static void Invoke(MonoBehaviour who, string method, float time, float repeatRate)
    {
        invokes.Add((who, method, now + Steps(time), Steps(repeatRate)));
    }

    static int Steps(float seconds) => (int)MathF.Round(seconds / Time.deltaTime);

    static void Send(Component c, string message, params object[] args)
    {
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }

    // o anfitriao deixa passar segundos; com timeScale 0 o tempo de jogo para
    public static void Run(float seconds)
    {
        StartPending();
        for (int i = Steps(seconds); i > 0; i--)
        {
            // Any timeScale above 0 runs a full step here, while Unity scales game time by it.
            if (Time.timeScale > 0)
            {
                Step();
            }
        }
    }

    static void StartPending()
    {
        List<Component> start = toStart;
        toStart = new();
        foreach (Component c in start.Where(c => scene.Contains(c.gameObject)))
        {
            Send(c, "Start");
        }
    }

    static void Step()
    {
        now++;
        // Only FixedUpdate is sent; Update is never called in this stub, unlike Unity, which calls
        // it each frame.
        foreach (Component c in Active().SelectMany(go => go.components).ToList())
        {
            Send(c, "FixedUpdate");
        }
        Physics();
        foreach (var call in invokes.Where(call => call.at <= now).ToList())
        {
            invokes.Remove(call);
            if (scene.Contains(call.who.gameObject))
            {
                if (call.every > 0)
                {
                    invokes.Add(call with { at = now + call.every });
                }
                Send(call.who, call.method);
            }
        }
        foreach (GameObject go in toDestroy)
        {
            Transform[] gone = go.GetComponentsInChildren<Transform>();
            scene.RemoveAll(o => gone.Contains(o.transform));
            go.transform.SetParent(null);
        }
        toDestroy.Clear();
        StartPending();
    }

    // sem forcas: quando dois colisores passam a se sobrepor, os dois recebem Trigger (se um for gatilho) ou Collision
    static void Physics()
    {
        List<CircleCollider2D> all = Active().Select(go => go.GetComponent<CircleCollider2D>()).Where(c => c != null).ToList();
        HashSet<(CircleCollider2D, CircleCollider2D)> meeting = new();
        for (int i = 0; i < all.Count; i++)
        {
            for (int j = i + 1; j < all.Count; j++)
            {
                CircleCollider2D a = all[i], b = all[j];
                float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                if (dx * dx + dy * dy >= (a.radius + b.radius) * (a.radius + b.radius))
                {
                    continue;
                }
                meeting.Add((a, b));
                if (!touching.Contains((a, b))) //so quando a sobreposicao comeca
                {
                    Meet(a, b);
                    Meet(b, a);
                }
            }
        }
        touching = meeting;
    }

    /// <summary>
    /// Contacts here need no Rigidbody2D and nothing is pushed apart, unlike Unity, where one of
    /// the pair needs a Rigidbody2D and solid colliders are resolved.
    /// </summary>
    static void Meet(Collider2D self, Collider2D other)
    {
        foreach (Component c in self.gameObject.components.ToList())
        {
            if (self.isTrigger || other.isTrigger)
            {
                Send(c, "OnTriggerEnter2D", other);
            }
            else
            {
                Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
            }
        }
    }
}
