using DalbeTec.Data;
using DalbeTec.Shape;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DalbeTec.Shapes
{
    /// <summary>
    /// 单个钢筋集合
    /// </summary>
    public class CadSingleBarList : IEnumerable
    {
        /// <summary>
        /// The _ Shapes
        /// </summary>
        private readonly List<CadSingleBar> _Shapes = new List<CadSingleBar>();

        /// <summary>
        /// 绑定的控件
        /// </summary>
        /// <value>The buddy control.</value>
        public DalbeTec.UI.CadControl BuddyControl { get; set; }

        public CadShapeList CadShapeList
        {
            get;set ;
        }

        /// <summary>
        /// Gets the shapes.
        /// </summary>
        /// <value>
        /// 形状列表
        /// </value>
        public List<CadSingleBar> Shapes
        {
            get { return _Shapes; }
        }


        private string _Prefix = "sb";

        /// <summary>
        /// Gets or sets the prefix.
        /// </summary>
        /// <value>
        /// 名称前缀
        /// </value>
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// 个数
        /// </value>
        public int Count
        {
            get
            {
                return _Shapes.Count;
            }
        }

        /// <summary>
        /// 添加形状
        /// </summary>
        /// <param name="shape">The shape.</param>
        public void Add(CadSingleBar shape)
        {
            // The bar is also added to the shared shape list when one is attached, so both lists
            // must be kept in step by removing through this class.
            if (this.CadShapeList != null)
            {
                this.CadShapeList.Add(shape);
            }
            
            shape.BuddyControl = BuddyControl;
            // Numbering continues from the largest Index in the list, whatever the list order.
            shape.Index = GetMaxIndex();
            int index = shape.Index;
            string number = "";
            // Pads single digits only, so index 7 gives "sb07", index 12 gives "sb12" and index
            // 123 gives "sb123".
            if (index < 10)
            {
                number = ("0" + index.ToString());
            }
            else
            {
                number = index.ToString();
            }
            shape.Name = _Prefix + number;
            _Shapes.Add(shape);
        }
      
        /// <summary>
        /// Removes the specified shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <remarks>移除形状</remarks>
        public void Remove(CadSingleBar shape)
        {
            if (this.CadShapeList != null)
            {
                this.CadShapeList.Remove(shape);
            }
            _Shapes.Remove(shape);
        }

        /// <summary>
        /// Removes at.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <remarks>移除指定索引形状</remarks>
        public void RemoveAt(int index)
        {
            // Looks up the bar before removing it from the local list, because after RemoveAt the
            // index no longer refers to it. An out-of-range index throws here, before either list
            // changes.
            if (this.CadShapeList != null)
            {
                this.CadShapeList.Remove(this._Shapes[index]);
            }
            _Shapes.RemoveAt(index);
        }


        /// <summary>
        /// Clears this instance.
        /// </summary>
        /// <remarks>清空所有形状</remarks>
        public void Clear()
        {
            if (this.CadShapeList != null)
            {
                // Removing from the other list while enumerating this one is fine, since this list
                // is only cleared after the loop.
                foreach (CadSingleBar ss in this._Shapes)
                {
                    this.CadShapeList.Remove(ss);
                }
            }
            _Shapes.Clear();
        }


        /// <summary>
        /// Gets the max index.
        /// </summary>
        /// <returns>
        /// 最大索引
        /// </returns>
        private int GetMaxIndex()
        {
            // An empty list starts numbering at 1, so the first bar is named with the prefix plus
            // "01".
            if (_Shapes.Count < 1)
            {
                return 1;
            }
            return _Shapes.Max(s => s.Index) + 1;
        }

        /// <summary>
        /// 返回循环访问集合的枚举数
        /// </summary>
        /// <returns>
        /// 可用于循环访问集合的 <see cref="T:System.Collections.IEnumerator"/> 对象。
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public IEnumerator GetEnumerator()
        {
            // Enumerates by position, so adding or removing bars during a foreach does not throw;
            // items can be skipped or seen twice.
            for (int i = 0; i < this._Shapes.Count; i++)
            {
                yield return this._Shapes[i];
            }
        }

        /// <summary>
        /// Gets the <see cref="CadSingleBar"/> at the specified index.
        /// </summary>
        /// <value>
        /// 要得到的 <see cref="CadSingleBar"/> .
        /// </value>
        /// <param name="index">The index.</param>
        /// <returns>索引处的对象</returns>
        public CadSingleBar this[int index]
        {
            get
            {
                return _Shapes[index];
            }
        }


        /// <summary>
        /// Serializations this instance.
        /// </summary>
        /// <returns>Shape序列化列表</returns>
        public List<ShapeSerialization> ToSerialization()
        {
            var shapeSerializations = new List<ShapeSerialization>();
            foreach (CadSingleBar shape in _Shapes)
            {
                shapeSerializations.Add(shape.Serialization());
            }
            return shapeSerializations;
        }


        /// <summary>
        /// 置图层最前
        /// </summary>
        /// <param name="shape">The shape.</param>
        public void BringToFront(CadSingleBar shape)
        {
            // Moves the bar to position 0. Reordering does not change the next index handed out
            // by Add.
            if (this.Contains(shape))
            {
                this._Shapes.Remove(shape);
                this._Shapes.Insert(0, shape);
            }
        }


        /// <summary>
        /// 置图层最后
        /// </summary>
        /// <param name="shape">The shape.</param>
        public void SendToBack(CadSingleBar shape)
        {
            if (this.Contains(shape))
            {
                this._Shapes.Remove(shape);
                this._Shapes.Add(shape);
            }
        }


        /// <summary>
        /// Determines whether the specified shape contains shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns>
        /// 是否包含
        /// </returns>
        public bool Contains(CadSingleBar shape)
        {
            return this._Shapes.Contains(shape);
        }
    }
}
