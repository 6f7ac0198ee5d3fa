/*
 * Keeps an ordered list of circles for a control, giving each added circle the control, a fresh
 * Index and a name built from Prefix and that index. When CadShapeList is set, every add, remove
 * and clear is passed on to it as well, so circles taken out here also leave that list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DalbeTec.Data;
using DalbeTec.Shape;
using DalbeTec.UI;

namespace DalbeTec.Shapes
{
    /// <summary>
    ///  包含了一系列图形,用于绘制编辑
    /// </summary>
    public class CadCircleList : IEnumerable
    {
        /// <summary>
        /// Position 0 is the front: BringToFront inserts there and SendToBack appends.
        /// </summary>
        private readonly List<CadCircle> _Shapes = new List<CadCircle>();

        /// <summary>
        /// 属于的控制器
        /// </summary>
        public CadControl BuddyControl { get; set; }

        public CadShapeList CadShapeList { get; set; }

        /// <summary>
        /// 所有的图形
        /// </summary>
        public List<CadCircle> Shapes { get { return _Shapes; } }

        /// <summary>
        /// 入"星"出星
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CadCircle this[int index]
        {
            get { return _Shapes[index]; }
        }

        private string _Prefix = "cir";

        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        /// <summary>
        ///  总个数
        /// </summary>
        public int Count
        {
            get { return _Shapes.Count; }
        }

        /// <summary>
        /// 增加一个图形
        /// </summary>
        /// <param name="cadShape"></param>
        public void Add(CadCircle shape)
        {
            if (CadShapeList != null)
            {
                // The shared list receives the circle before its Index, name and BuddyControl are
                // set below.
                CadShapeList.Add(shape);
            }
            shape.BuddyControl = BuddyControl;
            shape.Index = GetMaxIndex();
            var index = shape.Index;
            var newName = "";
            // Indexes below 10 get a leading zero, so index 3 becomes "cir03" while 12 becomes
            // "cir12".
            if (index < 10)
            {
                newName = "0" + index;
            }
            else
            {
                newName = "" + index;
            }
            shape.Name = _Prefix + newName;
            _Shapes.Add(shape);
        }

        /// <summary>
        /// 移除一个图形
        /// </summary>
        /// <param name="cadShape"></param>
        public void Remove(CadCircle shape)
        {
            if (CadShapeList != null)
            {
                CadShapeList.Remove(shape);
            }
            _Shapes.Remove(shape);
        }

        /// <summary>
        /// 移除指定位置的图形
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            if (CadShapeList != null)
            {
                // An index out of range throws from the list before anything is removed.
                CadShapeList.Remove(_Shapes[index]);
            }
            _Shapes.RemoveAt(index);
        }

        /// <summary>
        /// 清除所有的图形
        /// </summary>
        public void Clear()
        {
            if (CadShapeList != null)
            {
                foreach (var cs in _Shapes)
                {
                    // Each circle leaves the shared list first, while _Shapes still holds them
                    // all.
                    CadShapeList.Remove(cs);
                }
            }
            _Shapes.Clear();
        }

        /// <summary>
        ///  将指定的图形放到最上面
        /// </summary>
        /// <param name="cadShape"></param>
        public void BringToFront(CadCircle shape)
        {
            // Shapes not in the list are ignored, and the order of CadShapeList is not touched.
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Insert(0, shape);
            }
        }

        /// <summary>
        /// 将指定的图形放到最下层
        /// </summary>
        /// <param name="cadShape"></param>
        public void SendToBack(CadCircle shape)
        {
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Add(shape);
            }
        }

        public bool Contains(CadCircle shape)
        {
            return _Shapes.Contains(shape);
        }

        /// <summary>
        /// One more than the largest Index in the list; 1 for an empty list.
        /// </summary>
        private int GetMaxIndex()
        {
            if (_Shapes.Count < 1)
            {
                return 1;
            }
            // Indexes freed below the maximum are not reused: after removing index 2 from 1, 2 and
            // 3, the next circle gets 4.
            return _Shapes.Max(s => s.Index) + 1;
        }


        #region IEnumerable 成员

        public IEnumerator GetEnumerator()
        {
            // Iterates by position rather than with the list's own enumerator, so a change during
            // iteration does not throw; a removal shifts later items down a place and one is
            // skipped.
            for (var i = 0; i < _Shapes.Count; i++)
            {
                yield return _Shapes[i];
            }
        }

        #endregion

        public List<ShapeSerialization> ToSerialization()
        {
            var list = new List<ShapeSerialization>();
            foreach (var shape in _Shapes)
            {
                // One record per circle, in list order.
                list.Add(shape.Serialization());
            }

            return list;
        }
    }
}
