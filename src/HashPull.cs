/*
 * Object pool keyed by T. Each key holds a list of GameObjects, and each GameObject carries an
 * in-use flag. Add registers items as free, GetItem hands out the first free one and marks it
 * used, and ReturnInPull marks it free again. The pool only tracks the flags: it never
 * instantiates, activates or deactivates the objects themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public class HashPull<T>
{
    private class Node
    {
        private GameObject item;
        private bool isActive;

        public Node(GameObject i)
        {
            item = i;
            isActive = false;
        }

        public bool Active
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public GameObject Item
        {
            get { return item; }
        }
    }

    Dictionary<T, List<Node>> hash;

    public HashPull()
    {
        hash = new Dictionary<T, List<Node>>();
    }

    public void Add(T key, GameObject item)
    {
        // The list is created lazily on the first Add for a key.
        if (!hash.ContainsKey(key))
        {
            hash.Add(key, new List<Node>());
        }
        // Adding the same object twice creates two separate nodes for it.
        hash[key].Add(new Node(item));
    }

    /// <summary>
    /// Returns every item for the key, in use or not, as a new list. Returns null for an unknown
    /// key.
    /// </summary>
    public List<GameObject> GetItems(T key)
    {
        if (hash.ContainsKey(key))
        {
            List<GameObject> list = new List<GameObject>();
            foreach (var n in hash[key])
            {
                list.Add(n.Item);
            }
            return list;
        }
        return null;
    }

    /// <summary>
    /// Returns null both when the key is unknown and when every item under it is in use.
    /// </summary>
    public GameObject GetItem(T key)
    {
        if (hash.ContainsKey(key))
        {
            foreach (Node n in hash[key])
            {
                if (!n.Active)
                {
                    n.Active = true;
                    return n.Item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Clears the flag on every node holding this object. An unknown key or object is ignored.
    /// </summary>
    public void ReturnInPull(T key, GameObject data)
    {
        if (hash.ContainsKey(key))
        {
            foreach (Node n in hash[key])
            {
                if (n.Item == data)
                {
                    n.Active = false;
                }
            }
        }
    }

    /// <summary>
    /// Counts keys, not pooled items.
    /// </summary>
    public int Count
    {
        get { return hash.Count; }
    }
}
