/*
 * Manages the point shapes as a typed list and, when a CadShapeList is attached, keeps it in step
 * on every add, remove and clear. Each added point gets the control, an Index one past the highest
 * in use, and a name made of Prefix and that index padded to two digits. BringToFront and
 * SendToBack reorder only the local list, to the start and to the end respectively. They leave
 * OutIndex and the shared list as they are.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DalbeTec.Shape;
using DalbeTec.Data;

namespace DalbeTec.Shapes
{
    public class CadPointList : IEnumerable
    {
        //删除时优先使用CadShapeList
        public UI.CadControl BuddyControl { get; set; }
        /// <summary>
        /// May be null, in which case the shared list is skipped and only the local points change.
        /// </summary>
        public CadShapeList CadShapeList { get; set; }

        private readonly List<CadPoint> _Shapes = new List<CadPoint>();
        public List<CadPoint> Shapes
        {
            get { return _Shapes; }
        }

        /// <summary>
        /// Default prefix, so the first point is named "pt01".
        /// </summary>
        private string _Prefix = "pt";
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

        public void Add(CadPoint shape)
        {
            // Adding to the shared list first sets OutIndex when it is -1 and loads map points.
            // The BuddyControl assigned next then overrides the one set there.
            if (CadShapeList != null)
                CadShapeList.Add(shape);
            shape.BuddyControl = BuddyControl;
            // Next Index is the highest existing Index plus one, or 1 when the list is empty.
            shape.Index = this.GetMaxIndex();
            int index = shape.Index;
            string name = "";
            // Index 7 yields "pt07", Index 10 yields "pt10" and Index 250 yields "pt250"; only a
            // single digit is ever padded.
            if (index < 10)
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

        public void Remove(CadPoint shape)
        {
            // Removing a point held by neither list does nothing and raises no error.
            if (CadShapeList != null)
                CadShapeList.Remove(shape);
            _Shapes.Remove(shape);
        }

        public void RemoveAt(int index)
        {
            // Reading _Shapes[index] first means a bad index throws before anything is removed.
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
                // Only points held by this list are taken out of the shared list; its other shapes
                // remain.
                foreach (CadPoint shape in _Shapes)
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
            // Only the highest index matters, so gaps are never refilled: with indexes 1 and 5,
            // the next point gets 6.
            if (_Shapes.Count < 1)
                return 1;
            else
                return _Shapes.Max(s => s.Index) + 1;
        }

        public IEnumerator GetEnumerator()
        {
            foreach (CadPoint shape in _Shapes)
            {
                yield return shape;
            }
        }

        public CadPoint this[int index]
        {
            get
            {
                // Plain positional access; an index outside 0 to Count-1 throws
                // ArgumentOutOfRangeException.
                return _Shapes[index];
            }
        }
        #endregion

        public List<ShapeSerialization> ToSerialization()
        {
            List<ShapeSerialization> serialization = new List<ShapeSerialization>();
            foreach (var shape in _Shapes)
            {
                // Each point writes its location in map coordinates, in the current local list
                // order.
                serialization.Add(shape.Serialization());
            }
            return serialization;
        }

        #region 图层处理
        public void BringToFront(CadPoint shape)
        {
            if (Contains(shape))
            {
                _Shapes.Remove(shape);
                _Shapes.Insert(0, shape);
            }
        }

        public void SendToBack(CadPoint shape)
        {
            if (Contains(shape))
            {
                // Appends the point at the end of the local list; a point not in the list is
                // ignored.
                _Shapes.Remove(shape);
                _Shapes.Add(shape);
            }
        }

        public bool Contains(CadPoint shape)
        {
            return _Shapes.Contains(shape);
        }
        #endregion
    }
}
