/*
 * Keeps objects made by a factory in two lists, free and busy, and moves them between the lists as
 * they are handed out and returned. Taking an element never fails, because a new one is created
 * when no free element exists. The optional callbacks run on every move into the busy or free
 * list. Set them before IncreaseFreeElement if prewarmed objects need the free callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Lantevan.Base
{
    public class Pool<T>
    {
        private List<T> _busy;
        private List<T> _free;
        private Func<T> _newT;

        private Action<T> _freeCallback;
        private Action<T> _busyCallback;

        public Pool(Func<T> newT)
        {
            _busy = new List<T>();
            _free = new List<T>();
            _newT = newT;
        }

        public Action<T> FreeCallback
        {
            set { _freeCallback = value; }
        }

        public Action<T> BusyCallback
        {
            set { _busyCallback = value; }
        }

        public void IncreaseFreeElement(int amount)
        {
            for (int i = 0; i < amount; i++)
            {
                T t = _newT();
                _free.Add(t);
                if (_freeCallback != null)
                {
                    _freeCallback(t);
                }
            }
        }

        /// <summary>
        /// Takes the oldest free element, from the front of the list.
        /// </summary>
        public T GetFreeElement()
        {
            T t;
            if (_free.Count == 0)
            {
                t = _newT();
            }
            else
            {
                t = _free[0];
                _free.RemoveAt(0);
            }

            _busy.Add(t);
            if (_busyCallback != null)
            {
                _busyCallback(t);
            }
            return t;
        }

        /// <summary>
        /// Picks a uniform random free index; Random.Range with int arguments excludes the maximum,
        /// so the index stays below _free.Count.
        /// </summary>
        public T GetFreeElementRandom()
        {
            T t;
            if (_free.Count == 0)
            {
                t = _newT();
            }
            else
            {
                int index = UnityEngine.Random.Range(0, _free.Count);
                t = _free[index];
                _free.RemoveAt(index);
            }

            _busy.Add(t);
            if (_busyCallback != null)
            {
                _busyCallback(t);
            }
            return t;
        }

        /// <summary>
        /// The element is added to the free list and gets the free callback whether or not the busy
        /// list held it.
        /// </summary>
        public void FreeElement(T t)
        {
            _busy.Remove(t);
            _free.Add(t);
            if (_freeCallback != null)
            {
                _freeCallback(t);
            }
        }

        public void FreeAll()
        {
            _free.AddRange(_busy);
            if (_freeCallback != null)
            {
                // Callbacks run while the busy list still holds the elements; it is cleared only
                // afterwards.
                foreach (T t in _busy)
                {
                    _freeCallback(t);
                }
            }
            _busy.Clear();
        }

        /// <summary>
        /// These return the live internal lists, so changes made through them alter the pool.
        /// </summary>
        public List<T> FreeSet
        {
            get { return _free; }
        }

        public List<T> BusySet
        {
            get { return _busy; }
        }
    }
}
