/*
 * An ordered collection of ellipses that copies every add, remove and clear into an optional
 * shared CadShapeList. Add gives each ellipse the buddy control, an index one above the current
 * highest, and a name built from Prefix and that index padded to two digits. List position is the
 * stacking order: BringToFront moves an ellipse to position 0 and SendToBack moves it to the end.
 * Enumeration, the indexer and ToSerialization all read the list in that order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DalbeTec.UI;
using DalbeTec.Shape;
using DalbeTec.Data;
using System.Drawing.Drawing2D;

namespace DalbeTec.Shapes
{
    /// <summary>
    /// 椭圆集合
    /// </summary>
    public class CadEllipseList : IEnumerable
    {
        public CadEllipseList()
        {
        }
        /// <summary>
        /// This value is copied onto each ellipse when it is added, so changing it later does not
        /// update ellipses already in the list.
        /// </summary>
        public CadControl BuddyControl { get; set; }

        /// <summary>
        /// 图形集合
        /// </summary>
        public CadShapeList CadShapeList { get; set; }

        private readonly List<CadEllipse> _Shapes = new List<CadEllipse>();
        /// <summary>
        /// Shapes returns the live list, so changes made through it skip the naming, indexing and
        /// CadShapeList updates that Add and Remove perform.
        /// </summary>
        public List<CadEllipse> Shapes
        {
            get { return _Shapes; }
        }

        /// <summary>
        /// With the default prefix, the first ellipse is named "ep01".
        /// </summary>
        private string _Prefix = "ep";
        /// <summary>
        /// 椭圆前缀名
        /// </summary>
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }
        /// <summary>
        /// 椭圆个数
        /// </summary>
        public int Count
        {
            get { return _Shapes.Count; }
        }

        /// <summary>
        /// 添加椭圆
        /// </summary>
        /// <param name="shape"></param>
        public void Add(CadEllipse shape)
        {
            // When CadShapeList is null, the collection works on its own and only the local list
            // changes.
            if (this.CadShapeList != null)
            {
                this.CadShapeList.Add(shape);
            }

            shape.BuddyControl = BuddyControl;
            // Index is one more than the largest index in the collection.
            shape.Index = GetMaxIndex();

            // Examples: an empty list gives index 1 and name "ep01"; indexes {3, 12} give 13 and
            // "ep13"; index 100 gives "ep100", because padding only applies below 10.
            int sid = shape.Index;
            string sidx = "";
            if (sid < 10)
            {
                sidx = "0" + sid.ToString();
            }
            else
            {
                sidx = sid.ToString();
            }

            shape.Name = _Prefix + sidx;

            _Shapes.Add(shape);
        }

        /// <summary>
        /// 移除椭圆
        /// </summary>
        /// <param name="shape"></param>
        public void Remove(CadEllipse shape)
        {
            if (this.CadShapeList != null)
            {
                this.CadShapeList.Remove(shape);
            }

            // Removing an ellipse that is not in the list leaves the local list unchanged.
            _Shapes.Remove(shape);
        }

        /// <summary>
        /// 删除指定下标的内容
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            if (this.CadShapeList != null)
            {
                // An index out of range throws here, before either list is changed.
                this.CadShapeList.Remove(_Shapes[index]);
            }

            _Shapes.RemoveAt(index);
        }
        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            if (this.CadShapeList != null)
            {
                // Only CadShapeList is modified inside this loop, so enumerating _Shapes stays
                // valid.
                foreach (CadEllipse shape in _Shapes)
                {
                    this.CadShapeList.Remove(shape);
                }
            }

            _Shapes.Clear();
        }

        /// <summary>
        /// 得到最大下标
        /// </summary>
        /// <returns></returns>
        private int GetMaxIndex()
        {
            // Indexes come from the current maximum, so the highest one can be reused: with {1, 2,
            // 3}, removing 3 makes the next Add use 3 again. Gaps below the maximum are never
            // filled.
            if (_Shapes.Count < 1)
            {
                return 1;
            }

            return _Shapes.Max(s => s.Index) + 1;
        }


        /// <summary>
        /// Walks the list by position, so it follows the order set by BringToFront and SendToBack.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < _Shapes.Count; i++)
            {
                yield return _Shapes[i];
            }
        }

        public CadEllipse this[int index]
        {
            get
            {
                return _Shapes[index];
            }
        }

        /// <summary>
        /// 转化为序列化类
        /// </summary>
        /// <returns></returns>
        public List<ShapeSerialization> ToSerialization()
        {
            List<ShapeSerialization> list = new List<ShapeSerialization>();
            foreach (CadEllipse shape in _Shapes)
            {
                list.Add(shape.Serialization());
            }
            return list;
        }

        /// <summary>
        /// 元素放在前面（在集合中移动）
        /// </summary>
        /// <param name="shape"></param>
        public void BringToFront(CadEllipse shape)
        {
            // The Contains check makes this do nothing for an ellipse that is not in the list;
            // otherwise the ellipse is taken out and reinserted at position 0.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Insert(0, shape);
            }
        }

        /// <summary>
        /// 元素放在后面（在集合中移动）
        /// </summary>
        /// <param name="shape"></param>
        public void SendToBack(CadEllipse shape)
        {
            // Same guard as BringToFront, but the ellipse is appended, so it ends up last.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Add(shape);
            }
        }

        public bool Contains(CadEllipse shape)
        {
            return _Shapes.Contains(shape);
        }
    }
}
