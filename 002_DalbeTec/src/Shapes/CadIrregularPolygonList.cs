/*
 * Keeps the irregular polygons in their own list and mirrors each add and remove into a shared
 * CadShapeList when one is set. Add registers the shape with the shared list, attaches
 * BuddyControl, and gives it the next Index and a name made of Prefix plus a zero-padded number.
 * Removing and clearing take shapes out of both lists. The layer methods reorder only this local
 * list: BringToFront moves a shape to the start, SendToBack to the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DalbeTec.Shape;
using DalbeTec.Data;

namespace DalbeTec.Shapes
{
    public class CadIrregularPolygonList : IEnumerable
    {
        //删除时优先使用CadShapeList
        public UI.CadControl BuddyControl { get; set; }
        /// <summary>
        /// Optional; when null, every method changes only the local list.
        /// </summary>
        public CadShapeList CadShapeList { get; set; }

        private readonly List<CadIrregularPolygon> _Shapes = new List<CadIrregularPolygon>();
        public List<CadIrregularPolygon> Shapes
        {
            get { return _Shapes; }
        }

        /// <summary>
        /// Default prefix, giving names such as "ip01".
        /// </summary>
        private string _Prefix = "ip";
        /// <summary>
        /// 图形前缀
        /// </summary>
        public string Prefix
        {
            get
            {
                return _Prefix;
            }
            set
            {
                _Prefix = value;
            }
        }

        /// <summary>
        /// 多部件总数
        /// </summary>
        public int Count
        {
            get { return _Shapes.Count; }
        }

        public void Add(CadIrregularPolygon shape)
        {
            // The shared list is updated first. Its Add gives the shape an OutIndex when it has
            // -1, and the BuddyControl assigned after it replaces the one the shared list set.
            if (CadShapeList != null)
                CadShapeList.Add(shape);
            shape.BuddyControl = BuddyControl;
            // Index is the largest Index in use plus one, so it does not depend on list order.
            shape.Index = this.GetMaxIndex();
            int index = shape.Index;
            string name ="" ;
            // Numbers below 10 get one leading zero: 3 becomes "ip03", 12 stays "ip12", and 100
            // gives "ip100".
            if (index<10)
            {
                name = "0" + index.ToString();
            }
            else
            {
                name = index.ToString();
            }
            shape.Name = _Prefix + name;
            _Shapes.Add(shape);
        }

        public void Remove(CadIrregularPolygon shape)
        {
            // A shape in neither list is ignored, because List.Remove just returns false.
            if (CadShapeList != null)
                CadShapeList.Remove(shape);
            _Shapes.Remove(shape);
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index throws here, before either list has changed.
            if (CadShapeList != null)
                CadShapeList.Remove(_Shapes[index]);
            _Shapes.RemoveAt(index);
        }

        /// <summary>
        /// 清空全部的图形
        /// </summary>
        public void Clear()
        {
            if (CadShapeList != null)
            {
                // Removes only this list's polygons from the shared list; other shapes there stay.
                foreach (CadIrregularPolygon shape in _Shapes)
                {
                    CadShapeList.Remove(shape);
                }
            }
            _Shapes.Clear();
        }

        #region 索引
        /// <summary>
        /// 获取最大索引
        /// </summary>
        /// <returns></returns>
        private int GetMaxIndex()
        {
            // An index freed at the top is reused: after ip03 is removed from ip01 to ip03, the
            // next Add gets 3 again. A gap in the middle is never filled.
            if (_Shapes.Count < 1)
                return 1;
            else
                return _Shapes.Max(s => s.Index) + 1;
        }

        /// <summary>
        /// Yields the polygons in list order; changing the list during a foreach throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (CadIrregularPolygon shape in _Shapes)
            {
                yield return shape;
            }
        }

        public CadIrregularPolygon this[int index]
        {
            get
            {
                return _Shapes[index];
            }
        }
        #endregion

        public List<ShapeSerialization> ToSerialization()
        {
            List<ShapeSerialization> serialization = new List<ShapeSerialization>();
            foreach (var shape in _Shapes)
            {
                // Output follows the local list order, which BringToFront and SendToBack change.
                serialization.Add(shape.Serialization());
            }
            return serialization;
        }

        #region 图层处理
        public void BringToFront(CadIrregularPolygon shape)
        {
            // Moves the polygon to position 0 without touching OutIndex or the shared list. A
            // polygon not in the list is skipped silently.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Insert(0, shape);
            }
        }

        public void SendToBack(CadIrregularPolygon shape)
        {
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Add(shape);
            }
        }

        public bool Contains(CadIrregularPolygon shape)
        {
            return _Shapes.Contains(shape);
        }
        #endregion
    }
}
