/*
 * Keeps an ordered list of rectangular pattern bars and mirrors each add and removal into the
 * optional CadShapeList. Each new bar gets the shared BuddyControl, an index and a prefixed name.
 * BringToFront and SendToBack change the order, and serialization walks the list in that order.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using DalbeTec.Data;
using DalbeTec.Shape;
using DalbeTec.UI;

namespace DalbeTec.Shapes
{
    public class CadRectangularPatternBarList : IEnumerable
    {
        #region properties

        public CadControl BuddyControl { get; set; }

        public CadShapeList CadShapeList { get; set; }

        public List<CadRectangularPatternBar> Shapes { get { return _Shapes; } }
        /// <summary>
        /// A new Prefix applies only to bars added afterwards; the names of existing bars are not
        /// rebuilt.
        /// </summary>
        public string Prefix { get { return _Prefix; } set { _Prefix = value; } }
        public int Count
        {
            get { return _Shapes.Count; }
        }

        #endregion
        private readonly List<CadRectangularPatternBar> _Shapes = new List<CadRectangularPatternBar>();
        private string _Prefix = "rpb";

        public void Add(CadRectangularPatternBar shape)
        {
            if (CadShapeList != null)
            {
                CadShapeList.Add(shape);
            }
            shape.BuddyControl = BuddyControl;
            // Index is one more than the largest bar index, starting at 1.
            shape.Index = GetMaxIndex();
            int index = shape.Index;
            string indexStr = "";
            // Indexes below 10 get a leading zero: 7 gives "rpb07", 12 gives "rpb12" and 100 gives
            // "rpb100".
            if (index < 10)
            {
                indexStr = "0" + index.ToString();
            }
            else
            {
                indexStr = index.ToString();
            }
            shape.Name = _Prefix + indexStr;
            _Shapes.Add(shape);
        }

        /// <summary>
        /// Removal does not renumber the remaining bars. Later adds continue from the largest index
        /// still present, so removing the highest bar lets its index be reused.
        /// </summary>
        public void Remove(CadRectangularPatternBar shape)
        {
            if (CadShapeList != null)
            {
                CadShapeList.Remove(shape);
            }
            _Shapes.Remove(shape);
        }

        public void RemoveAt(int index)
        {
            if (CadShapeList != null)
            {
                // index is a position in this list, not the bar's Index property.
                CadShapeList.Remove(_Shapes[index]);
            }
            _Shapes.RemoveAt(index);
        }

        public void Clear()
        {
            if (CadShapeList != null)
            {
                foreach (CadRectangularPatternBar shape in _Shapes)
                {
                    CadShapeList.Remove(shape);
                }
            }
            _Shapes.Clear();
        }

        private int GetMaxIndex()
        {
            if (_Shapes.Count < 1) { return 1; }
            return _Shapes.Max(s => s.Index) + 1;
        }

        #region IEnumerable 成员

        /// <summary>
        /// Yields the bars in list position order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < _Shapes.Count; i++)
            {
                yield return _Shapes[i];
            }
        }

        #endregion

        public CadRectangularPatternBar this[int index]
        {
            get { return _Shapes[index]; }
        }
        public List<ShapeSerialization> ToSerialization()
        {
            List<ShapeSerialization> items = new List<ShapeSerialization>();
            foreach (CadRectangularPatternBar element in _Shapes)
            {
                items.Add(element.Serialization());
            }
            return items;
        }
        /// <summary>
        /// Front means position 0. A bar that is not in the list is ignored rather than added.
        /// </summary>
        public void BringToFront(CadRectangularPatternBar shape)
        {
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Insert(0, shape);
            }
        }

        /// <summary>
        /// Back means the last position in the list.
        /// </summary>
        public void SendToBack(CadRectangularPatternBar shape)
        {
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Add(shape);
            }
        }

        public bool Contains(CadRectangularPatternBar shape)
        {
            return _Shapes.Contains(shape);
        }
    }
}
