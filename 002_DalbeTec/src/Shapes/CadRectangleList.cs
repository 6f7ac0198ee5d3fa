/*
 * Keeps an ordered list of CadRectangle shapes and mirrors every add, remove and clear into an
 * optional shared CadShapeList. Adding a rectangle attaches it to BuddyControl, gives it the next
 * index and names it from Prefix plus a two-digit index. List order is the stacking order changed
 * by BringToFront and SendToBack, and it is also the order of enumeration and serialization.
 */
using System.Collections.Generic;
using System.Linq;
using DalbeTec.UI;

namespace DalbeTec.Shapes
{
    /// <summary>
    /// CAD矩形列表
    /// </summary>
    public class CadRectangleList : System.Collections.IEnumerable
    {
        public DalbeTec.UI.CadControl BuddyControl { get; set; }
        public DalbeTec.Shapes.CadShapeList CadShapeList { get; set; }
        public System.Collections.Generic.List<DalbeTec.Shape.CadRectangle> Shapes
        {
            get { return _Shapes; }
        }
        private readonly List<DalbeTec.Shape.CadRectangle> _Shapes = new List<DalbeTec.Shape.CadRectangle>();
        private string _Prefix = "rect";
        public string Prefix { get { return _Prefix; } set { _Prefix = value; } }
        /// <summary>
        /// 个数
        /// </summary>
        public int Count
        {
            get
            {
                return _Shapes.Count;
            }
        }
        /// <summary>
        /// 增加矩形
        /// </summary>
        /// <param name="shape">矩形</param>
        public void Add(DalbeTec.Shape.CadRectangle shape)
        {
            // The shared list receives the shape before it is attached to BuddyControl and named.
            if (CadShapeList != null)
            {
                CadShapeList.Add(shape);
            }
            shape.BuddyControl = BuddyControl;// 会自动生成地图坐标
            // Index is one above the highest index among the shapes.
            shape.Index = GetMaxIndex();
            int index = shape.Index;
            // Indices below 10 are padded to two digits: index 5 gives "rect05", index 12 gives
            // "rect12".
            string dig = "";
            if (index < 10)
            {
                dig = "0" + index.ToString();
            }
            else
            {
                dig = index.ToString();
            }
            shape.Name = this._Prefix + dig;
            _Shapes.Add(shape);
        }
        /// <summary>
        /// 移除矩形
        /// </summary>
        /// <param name="shape">矩形</param>
        public void Remove(DalbeTec.Shape.CadRectangle shape)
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
                // The shape is fetched before anything is removed, so an out-of-range index throws
                // with both lists unchanged.
                CadShapeList.Remove(_Shapes[index]);
            }
            _Shapes.RemoveAt(index);
        }
        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            if (CadShapeList != null)
            {
                // Only this list's rectangles are removed one by one, so other shapes in the
                // shared list stay.
                foreach (var item in _Shapes)
                {
                    CadShapeList.Remove(item);
                }
            }
            _Shapes.Clear();
        }

        /// <summary>
        /// An empty list starts numbering at 1. Only the current maximum counts, so with indices 1,
        /// 2 and 5, removing 5 makes the next add get 5 again.
        /// </summary>
        private int GetMaxIndex()
        {
            if (_Shapes.Count < 1)
            {
                return 1;
            }
            return _Shapes.Max(s => s.Index) + 1;
        }
        /// <summary>
        /// Yields the rectangles in list order straight from the list, so changing the list during
        /// a foreach throws.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (var item in _Shapes)
            {
                yield return item;
            }
        }

        public DalbeTec.Shape.CadRectangle this[int index]
        {
            get
            {
                return _Shapes[index];
            }
        }
        public List<DalbeTec.Data.ShapeSerialization> ToSerialization()
        {
            List<DalbeTec.Data.ShapeSerialization> result = new List<DalbeTec.Data.ShapeSerialization>();
            foreach (var item in _Shapes)
            {
                // Each shape serializes itself; the result follows list order, from front to back.
                result.Add(item.Serialization());
            }
            return result;
        }

        /// <summary>
        /// 将矩形放置到最前面
        /// </summary>
        /// <param name="shape"></param>
        public void BringToFront(DalbeTec.Shape.CadRectangle shape)
        {
            // Front is the start of the list; a shape that is not in the list is ignored.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Insert(0, shape);
            }
        }
        /// <summary>
        /// 将矩形放置到最后面
        /// </summary>
        /// <param name="shape"></param>
        public void SendToBack(DalbeTec.Shape.CadRectangle shape)
        {
            // Back is the end of the list.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Add(shape);
            }
        }
        public bool Contains(DalbeTec.Shape.CadRectangle shape)
        {
            return _Shapes.Contains(shape);
        }
    }
}
