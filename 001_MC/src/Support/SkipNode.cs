namespace Support
{
    /// <summary>
    /// One node of SkipList: its item, its level, the next node on each level and the previous
    /// node on the lowest level.
    /// </summary>
    internal class SkipNode<T>
    {
        internal T Item;
        internal int Level;
        internal SkipNode<T>[] Forward;
        internal SkipNode<T> Backward;
    }

    /// <summary>
    /// A node of the list that marks the current position.
    /// </summary>
    internal class EdgeCursor<T> : SkipNode<T>
    {
        internal T Current
        {
            get { return this.Item; }
            set { this.Item = value; }
        }
    }

    /// <summary>
    /// One edge of the clipper's edge ring: its neighbours, its scaled position, its slope and its
    /// side flags.
    /// </summary>
    internal class EdgeNode
    {
        internal SideFlags Flags;
        internal EdgeNode Next;
        internal EdgeNode Prev;
        internal long Position;
        internal double Slope;
    }

    internal class ListStateException : System.Exception
    {
        internal ListStateException(string message) : base(message)
        {
        }
    }
}
