// Stand-in for part of the Unity engine (headless): Engine.ApplySceneValues, the values a scene load
// would give the serialized fields the host has left null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>
        /// Gives every serialized field of c (public or [SerializeField]; through base classes; not static,
        /// const, readonly or [NonSerialized]) that is still null: "" for a string, an empty List or array,
        /// a new instance of a [Serializable] class (filled the same way, recursively), and for an engine
        /// object a blank placeholder: a new GameObject named after the field, child of c's GameObject,
        /// carrying that component (GameObject/Transform: the object itself); Sprite, Font, Material,
        /// Texture2D, AudioClip, ...: a new asset named after the field. Fields of the game's own
        /// component types stay null (the host sets them), as do the elements of lists and arrays.
        /// Placeholders are added after the children that exist already.
        /// </summary>
        public static void ApplySceneValues(Component c)
        {
            if (Object.IsNull(c)) return;
            Fill(c, c.GetType(), c.gameObject, new HashSet<object>(ReferenceEqualityComparer.Instance));
        }

        static void Fill(object target, Type type, GameObject owner, HashSet<object> visited)
        {
            if (!visited.Add(target)) return;
            foreach (FieldInfo f in Serialization.SerializedFields(type))
            {
                Type ft = f.FieldType;
                object v = f.GetValue(target);
                if (v != null)
                {
                    if (Serialization.IsPlainSerializableClass(ft) && Serialization.IsPlainSerializableClass(v.GetType())) Fill(v, v.GetType(), owner, visited);
                    continue;
                }
                Type element;
                if (ft == typeof(string)) f.SetValue(target, "");
                else if (Serialization.IsListType(ft, out element))
                    f.SetValue(target, ft.IsArray ? (object)Array.CreateInstance(element, 0) : Activator.CreateInstance(ft));
                else if (Serialization.IsPlainSerializableClass(ft))
                {
                    if (ft.IsAbstract) continue;
                    object inst = Serialization.NewInstance(ft);
                    f.SetValue(target, inst);
                    Fill(inst, ft, owner, visited);
                }
                else if (typeof(Object).IsAssignableFrom(ft) && Serialization.IsEngineType(ft))
                {
                    Object p = Placeholder(ft, f.Name, owner);
                    if (!ReferenceEquals(p, null)) f.SetValue(target, p);
                }
            }
        }

        static Object Placeholder(Type ft, string fieldName, GameObject owner)
        {
            if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
            {
                Type concrete = ft;
                if (ft == typeof(Graphic) || ft == typeof(MaskableGraphic)) concrete = typeof(Image);
                else if (ft == typeof(Selectable)) concrete = typeof(Button);
                else if (ft == typeof(Renderer)) concrete = typeof(SpriteRenderer);
                else if (ft == typeof(Collider)) concrete = typeof(BoxCollider);
                if (concrete.IsAbstract || concrete == typeof(Component) || concrete == typeof(Behaviour) || concrete == typeof(MonoBehaviour)) return null;
                GameObject go = new GameObject(fieldName);
                if (!Object.IsNull(owner)) go.transform.SetParent(owner.transform, false);
                if (ft == typeof(GameObject)) return go;
                if (typeof(Transform).IsAssignableFrom(concrete)) return go.transform;
                return go.AddComponent(concrete);
            }
            Object asset;
            if (ft == typeof(Object)) return null;
            if (ft == typeof(Sprite)) asset = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            else if (ft == typeof(Material)) asset = new Material(Shader.Find("Sprites/Default"));
            else if (ft == typeof(Texture) || ft == typeof(Texture2D)) asset = new Texture2D(1, 1);
            else if (ft == typeof(Shader)) return Shader.Find(fieldName);
            else if (ft.IsAbstract) return null;
            else
            {
                try { asset = (Object)Activator.CreateInstance(ft, true); }
                catch (MissingMethodException) { return null; }
            }
            asset.name = fieldName;
            return asset;
        }
    }
}
