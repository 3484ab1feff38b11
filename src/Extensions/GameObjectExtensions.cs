/*
 * Extension methods on GameObject for cloning prefabs with controlled names, getting or adding
 * components, and walking a hierarchy through its Transform children to destroy it, set its layer,
 * collect components or stop particle emission. The tree walks recurse depth-first, and the only
 * state they share is the list that the component search passes down through its calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Extensions
{
    public static class GameObjectExtensions
    {
        public static GameObject Instantiate(this GameObject prefabObj, bool stripCloneString = true)
        {
            // Unity names the copy after its source plus a suffix, so Crate becomes Crate(Clone).
            GameObject newObj = Object.Instantiate(prefabObj) as GameObject;
            if (stripCloneString)
            {
                // Replace removes every occurrence, so a source already named Crate(Clone) yields
                // Crate, not Crate(Clone).
                newObj.name = newObj.name.Replace("(Clone)", string.Empty);
            }
            return newObj;
        }

        public static GameObject Instantiate(this GameObject prefabObj, Vector3 position, Quaternion rotation, bool stripCloneString = true)
        {
            GameObject newObj = Object.Instantiate(prefabObj, position, rotation) as GameObject;
            if (stripCloneString)
            {
                newObj.name = newObj.name.Replace("(Clone)", string.Empty);
            }
            return newObj;
        }

        public static GameObject Instantiate(this GameObject prefabObj, Vector3 position, Quaternion rotation, string cloneName)
        {
            GameObject newObj = Object.Instantiate(prefabObj, position, rotation) as GameObject;
            // The given name overwrites the generated one, so no suffix stripping is needed.
            newObj.name = cloneName;
            return newObj;
        }

        public static T GetOrAddComponent<T>(this GameObject obj) where T : Component
        {
            T comp = obj.GetComponent<T>();
            // An existing component is returned when present, so repeated calls never add a second
            // T.
            return (comp != null) ? comp : obj.AddComponent<T>();
        }

        public static void DestroyTreeImmediate(this GameObject obj)
        {
            // Depth-first: each child's subtree is destroyed before the object that holds it.
            foreach (Transform child in obj.transform)
            {
                child.gameObject.DestroyTreeImmediate();
            }
            UnityEngine.Object.DestroyImmediate(obj);
        }

        public static void SetLayerRecursively(this GameObject obj, int layer)
        {
            foreach (Transform child in obj.transform)
            {
                child.gameObject.SetLayerRecursively(layer);
            }
            obj.layer = layer;
        }

        /// <summary>
        /// Pre-order search that includes obj itself; one list goes down every recursive call, and
        /// a list passed in by the caller is appended to, not cleared.
        /// </summary>
        public static List<T> FindChildren_TransformSearch<T>(this GameObject obj, List<T> components = null) where T : Component
        {
            if (components == null) components = new List<T>();

            // GetComponent returns only the first T on each object, so a second T on the same
            // object is not collected.
            T comp = obj.GetComponent<T>();
            if (comp) components.Add(comp);

            foreach (Transform child in obj.transform)
            {
                child.gameObject.FindChildren_TransformSearch<T>(components);
            }

            return components;
        }

        public static void RecursivelyDisableEffects(this GameObject obj)
        {
            ParticleSystem particles = obj.GetComponent<ParticleSystem>();
            if (particles)
            {
                // Only emission is switched off; the GameObject and its other components are left
                // as they are.
                particles.enableEmission = false;
            }

            foreach (Transform child in obj.transform)
            {
                child.gameObject.RecursivelyDisableEffects();
            }
        }

        public static T GetInterface<T>(this GameObject inObj) where T : class
        {
            // The class constraint also admits concrete types, so any T that is not an interface
            // is logged and answered with null.
            if (!typeof(T).IsInterface)
            {
                Debug.LogError(typeof(T).ToString() + ": is not an actual interface!");
                return null;
            }

            // Scans every component in GetComponents order and returns the first one that
            // implements T, or null if none does.
            return inObj.GetComponents<Component>().OfType<T>().FirstOrDefault();
        }


        public static IEnumerable<T> GetInterfaces<T>(this GameObject inObj) where T : class
        {
            if (!typeof(T).IsInterface)
            {
                Debug.LogError(typeof(T).ToString() + ": is not an actual interface!");
                return Enumerable.Empty<T>();
            }

            // OfType is deferred: the components are fetched now but filtered only as the result
            // is enumerated.
            return inObj.GetComponents<Component>().OfType<T>();
        }
    }
}
