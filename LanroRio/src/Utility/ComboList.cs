/*
 * Keeps items of type T under a uint serial, with a two-way serial/name index and a stack of
 * serials whose top is the front item. Add fills all four collections. Both Remove overloads and
 * BringToFront rebuild the stack by walking it bottom to top, keeping the other entries in order.
 * Get and the indexers give default(T) for an unknown serial or name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LanroRio.Utility
{
    public class ComboList<T> : IEnumerable<T>
    {
        private Dictionary<uint, T> _HashDictionary;
        /// <summary>
        /// Serials in front-to-back order; Top reads the item at its top.
        /// </summary>
        private Stack<uint> _StackedSerials;
        /// <summary>
        /// Kept in step with _NameBySerial: each Add writes both and each Remove clears both.
        /// </summary>
        private Dictionary<string, uint> _SerialByName;
        private Dictionary<uint, string> _NameBySerial;

        public ComboList() { _StackedSerials = new Stack<uint>(); _HashDictionary = new Dictionary<uint, T>(); _SerialByName = new Dictionary<string, uint>(); _NameBySerial = new Dictionary<uint, string>(); }

        /// <summary>
        /// After this, any member call throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this._StackedSerials = null;
            this._HashDictionary = null;
            this._SerialByName = null;
            this._NameBySerial = null;
        }

        /// <summary>
        /// Bottom first, since a Stack enumerates top first and LINQ Reverse flips that.
        /// </summary>
        public List<uint> StackReverse { get { return _StackedSerials.Reverse().ToList(); } }
        public List<uint> Stack { get { return _StackedSerials.ToList(); } }

        /// <summary>
        /// A name already in use makes this return 0 and change nothing; otherwise it returns
        /// serial.
        /// </summary>
        public uint Add(T obj, uint serial, string uname)
        {
            if (this._SerialByName.ContainsKey(uname)) return 0;

            _StackedSerials.Push(serial);
            _HashDictionary.Add(serial, obj);
            _NameBySerial.Add(serial, uname);
            _SerialByName.Add(uname, serial);

            return serial;
        }

        /// <summary>
        /// The serial's decimal text becomes its name, e.g. serial 42 is named "42", so Get("42")
        /// finds it.
        /// </summary>
        public uint Add(T obj, uint serial)
        {
            if (this._SerialByName.ContainsKey(serial.ToString())) return 0;

            _StackedSerials.Push(serial);
            _HashDictionary.Add(serial, obj);
            _NameBySerial.Add(serial, serial.ToString());
            _SerialByName.Add(serial.ToString(), serial);

            return serial;
        }

        /// <summary>
        /// False for an unknown serial; otherwise inOrder keeps the verdict of the last entry
        /// visited, the top. E.g. bottom-to-top [1,2,3]: removing 3 gives true, removing 2 gives
        /// false.
        /// </summary>
        public bool Remove(uint serial)
        {
            if (!_HashDictionary.ContainsKey(serial)) return false;

            bool inOrder = true;

            _HashDictionary.Remove(serial);
            // Reads the name before the next line drops it.
            _SerialByName.Remove(_NameBySerial[serial]);
            _NameBySerial.Remove(serial);

            Stack<uint> kept = new Stack<uint>();
            // Copying a Stack enumerates top first and pushes in that order, so this copy pops the
            // original bottom first.
            Stack<uint> backFirst = new Stack<uint>(_StackedSerials);

            uint current;
            int count = backFirst.Count;
            for (int i = 0; i < count; i++)
            {
                current = backFirst.Peek();
                if (current == serial)
                {
                    backFirst.Pop();
                    inOrder = true;
                }
                else
                {
                    inOrder = false;
                    kept.Push(backFirst.Pop());
                }
            }

            // kept holds the survivors with the original top on top; reversing before the copy
            // keeps that order.
            _StackedSerials = new Stack<uint>(kept.Reverse());

            return inOrder;
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException here. inOrder is only ever cleared, so true
        /// means no other serial was in the stack.
        /// </summary>
        public bool Remove(string name)
        {
            if (!_HashDictionary.ContainsKey(_SerialByName[name])) return false;

            bool inOrder = true;
            uint serial = _SerialByName[name];

            // The name entry goes last because these lines still look the serial up through it.
            _HashDictionary.Remove(_SerialByName[name]);
            _NameBySerial.Remove(_SerialByName[name]);
            _SerialByName.Remove(name);

            Stack<uint> kept = new Stack<uint>();
            Stack<uint> backFirst = new Stack<uint>(_StackedSerials);

            int count = backFirst.Count;
            uint current;
            for (int i = 0; i < count; i++)
            {
                current = backFirst.Peek();
                if (current == serial)
                {
                    backFirst.Pop();
                }
                else
                {
                    inOrder = false;
                    kept.Push(backFirst.Pop());
                }
            }
            _StackedSerials = new Stack<uint>(kept.Reverse());

            return inOrder;
        }

        /// <summary>
        /// Moves serial to the top, keeping the others' order; an empty stack makes Peek throw
        /// InvalidOperationException.
        /// </summary>
        public void BringToFront(uint serial)
        {
            if (_StackedSerials.Peek() == serial) return;

            Stack<uint> kept = new Stack<uint>();
            Stack<uint> backFirst = new Stack<uint>(_StackedSerials);

            uint value = 0;
            int count = backFirst.Count;
            uint current;
            for (int i = 0; i < count; i++)
            {
                current = backFirst.Peek();
                if (current == serial)
                {
                    value = backFirst.Pop();
                }
                else
                {
                    kept.Push(backFirst.Pop());
                }
            }

            _StackedSerials = new Stack<uint>(kept.Reverse());
            _StackedSerials.Push(value);
        }

        public bool Contains(uint serial) { return _HashDictionary.ContainsKey(serial); }

        public T Get(uint serial)
        {
            T value = default(T);
            _HashDictionary.TryGetValue(serial, out value);
            return value;
        }
        public T Get(string s)
        {
            T value = default(T);
            // An unknown name throws from the indexer, and the empty catch turns that into
            // default(T).
            try { _HashDictionary.TryGetValue(_SerialByName[s], out value); }
            catch { }
            return value;

        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown serial.
        /// </summary>
        public string XRefbyID(uint serial) { return _NameBySerial[serial]; }

        public T this[uint i] { get { return Get(i); } }

        public T this[string s] { get { return Get(s); } }

        /// <summary>
        /// Yields in the dictionary's value order, not the stack order.
        /// </summary>
        public IEnumerator<T> GetEnumerator() { foreach (T v in _HashDictionary.Values) yield return v; }

        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public int Count { get { return _HashDictionary.Count; } }

        public T Top {
            get {
                // An empty stack makes Peek throw; the catch returns default(T).
                try { return _HashDictionary[_StackedSerials.Peek()]; }
                catch { return default(T); }
            }
        }
    }
}
