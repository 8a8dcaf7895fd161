using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LanroRio.Utility
{
    /// <summary>
    /// Keeps each element under a serial, a unique name and a place in a front-to-back stack; all
    /// four collections must change together.
    /// </summary>
    public class ComboList<T> : IEnumerable<T>
    {
        private Dictionary<uint, T> _HashDictionary;
        private Stack<uint> _StackedSerials;
        private Dictionary<string, uint> _XRef;
        private Dictionary<uint, string> _XRef2;

        public ComboList() { _StackedSerials = new Stack<uint>(); _HashDictionary = new Dictionary<uint, T>(); _XRef = new Dictionary<string, uint>(); _XRef2 = new Dictionary<uint, string>(); }

        /// <summary>
        /// After this, every member call throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this._StackedSerials = null;
            this._HashDictionary = null;
            this._XRef = null;
            this._XRef2 = null;
        }

        /// <summary>
        /// Stack enumerates top first, so StackReverse lists back to front.
        /// </summary>
        public List<uint> StackReverse { get { List<uint> list = _StackedSerials.Reverse().ToList(); return list; } }
        public List<uint> Stack { get { List<uint> list = _StackedSerials.ToList(); return list; } }

        public uint Add(T obj, uint serial, string uname)
        {
            uint value;
            // A name already in use leaves everything unchanged and returns 0.
            if (this._XRef.TryGetValue(uname, out value)) return 0;

            _StackedSerials.Push(serial);
            _HashDictionary.Add(serial, obj);
            _XRef2.Add(serial, uname);
            _XRef.Add(uname, serial);

            return serial;
        }

        /// <summary>
        /// The serial's decimal text becomes the name, so serial 12 collides with an element named
        /// "12".
        /// </summary>
        public uint Add(T obj, uint serial)
        {
            uint value;
            if (this._XRef.TryGetValue(serial.ToString(), out value)) return 0;

            _StackedSerials.Push(serial);
            _HashDictionary.Add(serial, obj);
            _XRef2.Add(serial, serial.ToString());
            _XRef.Add(serial.ToString(), serial);

            return serial;
        }

        public bool Remove(uint serial)
        {
            if (!_HashDictionary.ContainsKey(serial)) return false;

            bool inOrder = true;

            _HashDictionary.Remove(serial);
            _XRef.Remove(_XRef2[serial]);
            _XRef2.Remove(serial);

            Stack<uint> temp = new Stack<uint>();
            // Copying a Stack reverses it: top-first [A,B,C] becomes top C, so popping visits the
            // back first.
            Stack<uint> temp2 = new Stack<uint>(_StackedSerials);
            temp2.Reverse();

            uint temp3;
            int c = temp2.Count;
            for (int i = 0; i < c; i++)
            {
                temp3 = temp2.Peek();
                if (temp3 == serial)
                {
                    temp2.Pop();
                    inOrder = true;
                }
                else
                {
                    inOrder = false;
                    temp.Push(temp2.Pop());
                }
            }

            // temp holds the survivors with the original top on top; reversing before the copy
            // keeps that order.
            _StackedSerials = new Stack<uint>(temp.Reverse());

            return inOrder;
        }

        public bool Remove(string name)
        {
            // An unregistered name throws KeyNotFoundException here rather than returning false.
            if (!_HashDictionary.ContainsKey(_XRef[name])) return false;

            bool inOrder = true;
            uint refNum = _XRef[name];

            _HashDictionary.Remove(_XRef[name]);
            _XRef2.Remove(_XRef[name]);
            _XRef.Remove(name);

            Stack<uint> temp = new Stack<uint>();
            Stack<uint> temp2 = new Stack<uint>(_StackedSerials);
            temp2.Reverse();

            int c = temp2.Count;
            uint temp3;
            for (int i = 0; i < c; i++)
            {
                temp3 = temp2.Peek();
                if (temp3 == refNum)
                {
                    temp2.Pop();
                }
                else
                {
                    inOrder = false;
                    temp.Push(temp2.Pop());
                }
            }
            _StackedSerials = new Stack<uint>(temp.Reverse());

            return inOrder;
        }

        public void BringToFront(uint serial)
        {
            // Peek throws InvalidOperationException when the collection is empty.
            if (_StackedSerials.Peek() == serial) return;

            Stack<uint> temp = new Stack<uint>();
            Stack<uint> temp2 = new Stack<uint>(_StackedSerials);

            temp2.Reverse();

            uint value = 0;
            int c = temp2.Count;
            uint temp3;
            for (int i = 0; i < c; i++)
            {
                temp3 = temp2.Peek();
                if (temp3 == serial)
                {
                    value = temp2.Pop();
                }
                else
                {
                    temp.Push(temp2.Pop());
                }
            }

            _StackedSerials = new Stack<uint>(temp.Reverse());
            _StackedSerials.Push(value);
        }

        public bool Contains(uint serial) { T value; return _HashDictionary.TryGetValue(serial, out value); }

        public T Get(uint serial)
        {
            T value = default(T);
            _HashDictionary.TryGetValue(serial, out value);
            return value;
        }
        public T Get(string s)
        {
            T value = default(T);
            // An unknown name throws inside the try and yields default(T).
            try { _HashDictionary.TryGetValue(_XRef[s], out value); }
            catch { }
            return value;

        }

        public string XRefbyID(uint serial) { return _XRef2[serial]; }

        public T this[uint i] { get { return Get(i); } }

        public T this[string s] { get { return Get(s); } }

        /// <summary>
        /// Yields in dictionary order, not front-to-back order.
        /// </summary>
        public IEnumerator<T> GetEnumerator() { foreach (T v in _HashDictionary.Values) yield return v; }

        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public int Count { get { return _HashDictionary.Count; } }

        public T Top {
            get {
                // An empty stack makes Peek throw, so Top is default(T).
                try { return _HashDictionary[_StackedSerials.Peek()]; }
                catch { return default(T); }
            }
        }
    }
}
