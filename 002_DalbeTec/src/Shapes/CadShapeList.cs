/*
 * Holds every shape of the drawing, each with an OutIndex that sets output and layer order. Add
 * attaches BuddyControl, loads map points, and gives a shape marked with OutIndex -1 the next
 * OutIndex. BringToFront and SendToBack move a shape to the end or start of the list and give it
 * an OutIndex above the highest or below the lowest. GetShapesInorder returns a copy sorted by
 * OutIndex. Typed lists such as CadPointList add to and remove from this list, but this list's own
 * Remove and Clear never reach back into them.
 */
using System.Collections;
using System.Collections.Generic;
using DalbeTec.Shape;
using DalbeTec.Data;
using System;
using DalbeTec.UI;


namespace DalbeTec.Shapes
{
    /// <summary>
    /// 图形集合
    /// </summary>
    public class CadShapeList:IEnumerable
    {
        /// <summary>
        /// 图形编辑代理
        /// </summary>
        public delegate void ShapeEdit();
        public event ShapeEdit ShapeEditd;

        //图形
        private readonly List<CadShape> _Shapes = new List<CadShape>();
        public List<CadShape> Shapes
        {
            get { return _Shapes; }
        }

        /// <summary>
        /// 绘图控件
        /// </summary>
        public UI.CadControl BuddyControl { get; set; }

        /// <summary>
        /// 图形总数
        /// </summary>
        public int Count
        {
            get { return _Shapes.Count; }
        }

       /// <summary>
        /// 添加新的图形
       /// </summary>
       /// <param name="shape"></param>
        public void Add(CadShape shape)
        {
            // -1 marks a shape without an output position. Any other value is kept, even if
            // another shape already has it. With OutIndex 1 and 4 present, a new shape gets 5.
            if (shape.OutIndex == -1)
            {
                shape.OutIndex = GetMaxIndex();
            }
            // The control is assigned before LoadMapPoints, so the map points load with this
            // list's control.
            shape.BuddyControl = BuddyControl;
            shape.LoadMapPoints();
            _Shapes.Add(shape);
        }

        /// <summary>
        /// 移除图形
        /// </summary>
        /// <param name="shape"></param>
        public void Remove(CadShape shape)
        {
            // Only this list changes; a typed list holding the shape keeps its reference.
            _Shapes.Remove(shape);
        }

        /// <summary>
        /// 移除图形
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            _Shapes.RemoveAt(index);
        }

        /// <summary>
        /// 清空全部的图形
        /// </summary>
        public void Clear()
        {
            _Shapes.Clear();
        }

        #region 索引
        /// <summary>
        /// 获取最大索引
        /// </summary>
        /// <returns></returns>
        private int GetMaxIndex()
        {
            if (_Shapes.Count < 1)
                return 1;
            else
            {
                // Starting from int.MinValue lets negative OutIndex values left by SendToBack
                // still count.
                int maxIndex = int.MinValue;
                foreach (CadShape shape in _Shapes)
                {
                    maxIndex = Math.Max(maxIndex, shape.OutIndex);
                }
                return maxIndex + 1;
            }
        }

        private int GetMinIndex()
        {
            // An empty list gives 0; otherwise the result is one below the lowest. With OutIndex 1
            // and 4 it gives 0, and each further SendToBack goes lower, to -1, -2 and so on.
            if (_Shapes.Count < 1)
                return 0;
            else
            {
                int minIndex = int.MaxValue;
                foreach (CadShape shape in _Shapes)
                {
                    minIndex = Math.Min(minIndex, shape.OutIndex);
                }
                return minIndex - 1;
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (CadShape shape in _Shapes)
            {
                yield return shape;
            }
        }

        public CadShape this[int index]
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
                serialization.Add(shape.Serialization());
            }
            return serialization;
        }

        /// <summary>
        /// 获取按照输出顺序排序的图形集合
        /// </summary>
        /// <returns>输出顺序的图形集合</returns>
        public List<CadShape> GetShapesInorder()
        {
            var shapes = new List<CadShape>();
            // Sorts a copy, so the drawing order in _Shapes stays untouched.
            shapes.AddRange(_Shapes.ToArray());
            // Exchange sort by OutIndex, O(n²) and not stable. Keys [2a, 2b, 1] end as [1, 2b,
            // 2a], so shapes with equal OutIndex may swap their relative order.
            for (var i = 0; i < shapes.Count - 1; i++)
            {
                for (var j = i + 1; j < shapes.Count; j++)
                {
                    if (shapes[i].OutIndex > shapes[j].OutIndex)
                    {
                        CadShape cs = shapes[i];
                        shapes[i] = shapes[j];
                        shapes[j] = cs;
                    }
                }
            }
            return shapes;
        }

        #region 图层处理
        public void BringToFront(List<CadShape> shapes)
        {
            // Each shape in turn gets a new highest OutIndex. For A then B, B ends last and above
            // A, so their relative order is kept.
            foreach (var shape in shapes)
            {
                BringToFront(shape);
            }
        }

        public void SendToBack(List<CadShape> shapes)
        {
            // Walks backwards so the first shape is inserted at the front last. For A, B, C the
            // list then starts A, B, C, with A holding the lowest OutIndex.
            for (var i = shapes.Count - 1; i >= 0; i--)
            {
                SendToBack(shapes[i]);
            }
        }

        public void BringToFront(CadShape shape)
        {
            if (Contains(shape))
            {
                // The shape is removed before GetMaxIndex, so its own OutIndex is not counted:
                // with 1, 2, 3, bringing the 3 to front gives it 3 again. A shape not in the list
                // is ignored.
                _Shapes.Remove(shape);
                shape.OutIndex = GetMaxIndex();
                _Shapes.Add(shape);
            }
        }

        public void SendToBack(CadShape shape)
        {
            if (Contains(shape))
            {
                // Same order of steps for the minimum: with 1, 2, 3, sending 1 back leaves it at
                // 1, while sending 3 back gives it 0.
                _Shapes.Remove(shape);
                shape.OutIndex = GetMinIndex();
                _Shapes.Insert(0, shape);
            }
        }

        public bool Contains(CadShape shape)
        {
            return _Shapes.Contains(shape);
        }
        #endregion
    }
}
