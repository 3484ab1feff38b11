/*
 * Holds GameObjects for reuse and treats an inactive object (activeSelf false) as free; callers
 * Add objects, take one with GetFreeObject, and can index or foreach over the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Extensions
{
    public class GameObjectPool
    {
        public List<GameObject> pool;

        public GameObjectPool()
        {
            pool = new List<GameObject>();
        }

        public GameObjectPool(int reserve)
        {
            pool = new List<GameObject>(reserve);
        }

        public void Add(GameObject obj)
        {
            pool.Add(obj);
        }

        public void Remove(GameObject obj)
        {
            pool.Remove(obj);
        }

        public GameObject this[int index]
        {
            // An index past the end yields null; a negative one still throws from List.
            get { return index < pool.Count ? pool[index] : null; }
        }

        public int Count
        {
            get { return pool.Count; }
        }

        /// <summary>
        /// Returns the first inactive object, or null if all are active; nothing here activates it,
        /// so calling again before the caller activates it returns the same one.
        /// </summary>
        public GameObject GetFreeObject()
        {
            foreach (GameObject obj in pool)
            {
                if (!obj.activeSelf)
                {
                    return obj;
                }
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < pool.Count; i++)
            {
                yield return pool[i];
            }
        }
    }
}
