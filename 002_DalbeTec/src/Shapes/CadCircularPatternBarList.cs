/*
 * Keeps circular pattern bar shapes in their own ordered list, and copies every add and removal
 * into a shared CadShapeList when one is attached. Add gives each shape the list's control, a
 * numeric index and a name built from the prefix. Enumeration, serialization and the front and
 * back moves all follow the order of this list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DalbeTec.UI;

namespace DalbeTec.Shapes
{
    public class CadCircularPatternBarList : IEnumerable
    {
        /// <summary>
        /// Given to each shape as it is added. Changing it later does not update shapes already in
        /// the list.
        /// </summary>
        public CadControl BuddyControl { get; set; }
        public CadShapeList CadShapeList
        {
            get;
            set;
        }

        private readonly List<Shape.CadCircularPatternBar> _Shapes = new List<Shape.CadCircularPatternBar>();
        public List<Shape.CadCircularPatternBar> Shapes
        {
            get { return _Shapes; }
        }

        /// <summary>
        /// Prepended to the zero-padded index to form each added shape's Name.
        /// </summary>
        private string _Prefix = "cpb";
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        public int Count
        {
            get { return _Shapes.Count; }
        }

        public void Add(Shape.CadCircularPatternBar shape)
        {
            // The shape is registered in the shared list before its index and name are assigned.
            if (CadShapeList != null)
                this.CadShapeList.Add(shape);

            shape.BuddyControl = this.BuddyControl;
            // The index is one more than the highest index in the list, so it does not repeat
            // after reordering or removal.
            shape.Index =  GetMaxIndex();

            int index = shape.Index;
            string indexStr = "";
            // Indices below 10 get one leading zero, so 3 becomes "cpb03" and 12 becomes "cpb12".
            if (index < 10)
                indexStr = "0" + index.ToString();
            else
                indexStr = index.ToString();

            shape.Name = _Prefix + indexStr;
            _Shapes.Add(shape);
        }

        public void Remove(Shape.CadCircularPatternBar shape)
        {
            if (this.CadShapeList != null)
                this.CadShapeList.Remove(shape);
            
            _Shapes.Remove(shape);
        }

        public void RemoveAt(int index)
        {
            // When a CadShapeList is attached, an out-of-range index throws on this lookup before
            // either list changes.
            if (CadShapeList != null)
                this.CadShapeList.Remove(_Shapes[index]);

            _Shapes.RemoveAt(index);
        }

        public void Clear()
        {
            // Removes only this list's shapes from CadShapeList, one at a time; other shapes in
            // the shared list stay.
            if(this.CadShapeList != null)
            {
                foreach(Shape.CadCircularPatternBar item in _Shapes)
                {
                    this.CadShapeList.Remove(item);
                }
            }

            _Shapes.Clear();
        }

        private int GetMaxIndex()
        {
            // The first shape gets 1. After that each new shape gets the highest current index
            // plus one, so indices 1, 2 and 5 lead to 6.
            if (_Shapes.Count < 1)
                return 1;
            return _Shapes.Max(s => s.Index) + 1;
        }

        #region IEnumerable 成员

        public IEnumerator GetEnumerator()
        {
            foreach (Shape.CadCircularPatternBar item in _Shapes)
            {
                yield return item;
            }
        }

        #endregion

        ///<summary>
        /// 获取特定的形状
        /// </summary>
        public Shape.CadCircularPatternBar this[int index]
        {
            get { return _Shapes[index]; }
        }

        /// <summary>
        /// 序例化
        /// </summary>
        /// <returns></returns>
        public List<Data.ShapeSerialization> ToSerialization()
        {
            // Builds one record per shape, in list order.
            List<Data.ShapeSerialization> tempList = new List<Data.ShapeSerialization>();
            foreach (Shape.CadCircularPatternBar item in _Shapes)
            {
                tempList.Add(item.Serialization());
            }
            return tempList;
        }

        /// <summary>
        /// 将当前形状置于顶层
        /// </summary>
        public void BringToFront(Shape.CadCircularPatternBar shape)
        {
            // Position 0 counts as the top. A shape that is not in the list is ignored.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Insert(0, shape);
            }
        }

        /// <summary>
        /// 将当前形状置于低层
        /// </summary>
        public void SendToBack(Shape.CadCircularPatternBar shape)
        {
            // Moves the shape to the end of the list; shapes not in the list are ignored.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Add(shape);
            }
        }

        public bool Contains(Shape.CadCircularPatternBar shape)
        {
            return _Shapes.Contains(shape);
        }
    }
}
