// Stand-in do Unity (UnityEngine), sem motor grafico: objetos, componentes e tipos basicos que os scripts usam
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public static T FindObjectOfType<T>()
    {
        return Engine.Active().Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = null;
        Engine.Load(() =>
        {
            copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
        });
        return copy;
    }

    // copia a hierarquia do prefab, com os valores dos campos de cada componente
    static GameObject Copy(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.SetParent(parent);
        // MemberwiseClone copies fields as they are, so a field pointing into the prefab still
        // points there, while Unity redirects such references to the copy.
        foreach (Component c in original.components.Skip(1))
        {
            copy.Add((Component)c.MemberwiseClone());
        }
        foreach (Transform child in original.transform.children)
        {
            Copy(child.gameObject, copy.transform);
        }
        return copy;
    }

    public static void Destroy(GameObject obj)
    {
        Engine.toDestroy.Add(obj); //sai da cena no fim do passo
    }
}

public class GameObject : Object
{
    public string name, tag;
    internal List<Component> components = new();
    bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        if (Engine.loading)
        {
            // Unity puts every new GameObject into the active scene; here only objects made during
            // a load join it.
            Engine.scene.Add(this); //fora de um carregamento (cena ou Instantiate) o objeto e um prefab
        }
        // Unity gives a new GameObject a plain Transform, not a RectTransform.
        Add(new RectTransform()); //tudo fica em canvas
    }

    public Transform transform => (Transform)components[0];
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => active = value;

    public static GameObject Find(string name) => Engine.Active().FirstOrDefault(go => go.name == name);

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T c) where T : Component
    {
        c.gameObject = this;
        components.Add(c);
        if (Engine.loading)
        {
            Engine.toAwake.Add(c);
        }
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Inactive children are searched too, while Unity's GetComponentInChildren and
    /// GetComponentsInChildren skip them by default.
    /// </summary>
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

    // o proprio objeto primeiro, depois os filhos em ordem
    public T[] GetComponentsInChildren<T>() => components.OfType<T>()
        .Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public string name => gameObject.name;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time, 0);

    public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Invoke(this, methodName, time, repeatRate);
}

// posicao e rotacao no mundo; SetParent mantem a posicao
public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    internal Transform parent;
    internal List<Transform> children = new();

    public Vector3 up => new Vector3(-MathF.Sin(rotation.z * MathF.PI / 180), MathF.Cos(rotation.z * MathF.PI / 180));

    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
    }
}

public class RectTransform : Transform
{
}

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

// so o giro em torno de z, em graus
public record struct Quaternion(float z)
{
    public static Quaternion Euler(float x, float y, float z) => new Quaternion(z);
}

public record struct Color(float r, float g, float b, float a = 1)
{
    public static Color red => new Color(1, 0, 0);
    public static Color blue => new Color(0, 0, 1);
    public static Color green => new Color(0, 1, 0);
    public static Color white => new Color(1, 1, 1);
}

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime => 0.02f; //passo fixo
}

public static class Random
{
    static System.Random random = new System.Random();

    public static int Range(int min, int max) => random.Next(min, max);
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class CircleCollider2D : Collider2D
{
    public float radius;
}

public class Collision2D
{
    public GameObject gameObject;
}
