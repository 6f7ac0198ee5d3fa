/*
 * Keeps items in a skip list ordered by a caller-supplied comparer, with level-0 links doubled by
 * Backward pointers so the list can be walked from either end. A sentinel head owns one forward
 * link per possible level; its Backward points to the last node, or to itself when the list is
 * empty. AddNode, Remove and RemoveNode first fill the shared update array with the node to relink
 * at each level, then splice; AddNode can raise the current level and the removals can lower it.
 * PopFirst takes the front node straight from the head without searching.
 */
namespace Support
{
    internal class SkipList<T>
    {
        public delegate int ItemComparer(T item1, T item2);
        private ItemComparer comparer;

        private int maxLevel;
        private double probability;

        private int level;
        private SkipNode<T> head;
        private int count;

        private SkipNode<T>[] update;

        private System.Random random;

        public SkipList(ItemComparer comparer)
        {
            this.comparer = comparer.Invoke;
            this.random = new System.Random();
            
            // maxLevel comes from stored doubles passed through helper calls; it sizes
            // head.Forward (maxLevel + 1 slots) and the update scratch array.
            maxLevel = Adapter.Invoke(InstanceHolder0452.Invoke(InstanceHolder018.Invoke(BinaryTableReader.ReadDouble(4196)) / InstanceHolder018.Invoke(BinaryTableReader.ReadDouble(4204))));
            probability = BinaryTableReader.ReadDouble(4212);
            head = new SkipNode<T>();
            head.Level = this.maxLevel;
            head.Forward = new SkipNode<T>[this.maxLevel + 1];
            for (int i = 0; i <= this.maxLevel; i += 1)
            {
                head.Forward[i] = null;
            }
            // A head whose Backward is itself marks the empty list, which Last and Previous test
            // for.
            head.Backward = head;
            this.level = 0;
            count = 0;
            // Scratch array shared by the insert and remove paths: slot i holds the node whose
            // Forward[i] will be rewritten. Each of those methods refills the slots it uses before
            // reading them.
            update = new SkipNode<T>[this.maxLevel];
        }

        public SkipNode<T> NewNode(int level, T item)
        {
            SkipNode<T> node = new SkipNode<T>();
            node.Forward = new SkipNode<T>[level + 1];
            node.Level = level;
            node.Item = item;
            // The node is counted as soon as it is built, so AddNode has no count++ of its own.
            count++;
            return node;
        }

        public void Clear()
        {
            // The walk starts at the last node and follows Backward links until it reaches the
            // head.
            SkipNode<T> node = this.head.Backward;
            if (node == null)
            {
                throw new ListStateException(StringTableReader.ReadString(4335));
            }
            while (node != this.head)
            {
                SkipNode<T> previous = node.Backward;
                node = null;
                node = previous;
            }
            // Resetting the head's forward links, level, Backward and count is what leaves the
            // list empty for later calls.
            for (int i = 0; i < maxLevel; i += 1)
            {
                this.head.Forward[i] = null;
            }
            this.level = 0;
            this.head.Backward = this.head;
            this.count = 0;
        }

        public SkipNode<T> First()
        {
            if (count == 0)
            {
                return null;
            }
            // head.Forward[0] is the front node because every node is linked at level 0.
            return this.head.Forward[0];
        }

        public SkipNode<T> Next(SkipNode<T> node)
        {
            if (node != null)
            {
                return node.Forward[0];
            }
            return null;
        }

        public SkipNode<T> Previous(SkipNode<T> node)
        {
            if (node != null)
            {
                // The front node's Backward is the head, so the head is reported as null rather
                // than handed out as an item.
                if (node.Backward == this.head)
                {
                    return null;
                }
                return node.Backward;
            }
            return null;
        }

        public SkipNode<T> Last()
        {
            if (this.head.Backward == this.head)
            {
                return null;
            }
            return this.head.Backward;
        }

        public int GetCount() { return this.count; }

        /// <summary>inserts the specified element into the priority queue.</summary>
        /// <param name="item">the element to insert</param>
        public SkipNode<T> AddNode(T item)
        {
            /* Insert item into the skip list. */
            for (int i = 0; i < this.maxLevel; i += 1)
            {
                // Defaulting every slot to the head makes the head the predecessor at any level
                // the search never advances on.
                this.update[i] = this.head;
            }

            SkipNode<T> node = this.head;
            int result = 1;
            // The search advances past nodes whose comparer result against item is positive. With
            // (a, b) => a - b and list [9, 7, 3], inserting 5 gives 4 and 2 (advance), then -2
            // (stop), so node ends at 7 and 5 goes between 7 and 3.
            for (int i = this.level; i >= 0; i--)
            {
                while (node.Forward[i] != null)
                {
                    // When result is already not positive and the next node at this level is the
                    // node just compared one level up, the earlier result is reused instead of
                    // calling the comparer again.
                    if (result > 0 || node.Forward[i + 1] != node.Forward[i])
                    {
                        result = this.comparer(node.Forward[i].Item, item);
                    }
                    if (result <= 0)
                    {
                        break;
                    }
                    node = node.Forward[i];
                }
                this.update[i] = node;
            }

            /* item must be unique. */
            if (result == 0)
            {
                // The throw comes before NewNode, so count and the links are unchanged on a
                // duplicate.
                throw new ListStateException(StringTableReader.ReadString(4346));
            }

            /* randomLevel. */
            int newLevel = 0;
            // The loop stops once newLevel passes this.level, so each insert lifts the list height
            // by at most one; with this.level at 1, newLevel is at most 2.
            while (newLevel <= this.level && newLevel < this.maxLevel - BinaryTableReader.ReadInt32(3980) && InstanceHolder0362.Call(this.random, BinaryTableReader.ReadInt32(3984)) < this.probability * BinaryTableReader.ReadDouble(3988))
            {
                newLevel++;
            }

            if (newLevel > this.level)
            {
                this.level = newLevel;
            }

            /* Add new node to the list. */
            /* Add new node to the queue. */
            SkipNode<T> newNode = this.NewNode(newLevel, item);
            // After the search, node is the level-0 predecessor; the new node becomes the Backward
            // of its old successor, or the new last node held by head.Backward.
            if (node.Forward[0] != null)
            {
                node.Forward[0].Backward = newNode;
            }
            else
            {
                this.head.Backward = newNode;
            }
            newNode.Backward = node;
            for (int i = 0; i <= newLevel; i += 1)
            {
                newNode.Forward[i] = this.update[i].Forward[i];
                this.update[i].Forward[i] = newNode;
            }
            return newNode;
        }

        public SkipNode<T> Find(T item)
        {
            SkipNode<T> node = this.head;
            int result = 1;
            for (int i = this.level; i >= 0; i--)
            {
                while (node.Forward[i] != null)
                {
                    if (result > 0 || node.Forward[i + 1] != node.Forward[i])
                    {
                        result = this.comparer(node.Forward[i].Item, item);
                    }
                    if (result <= 0)
                    {
                        break;
                    }
                    node = node.Forward[i];
                }
                // A zero result at any level ends the search early, returning the matching node at
                // that level.
                if (result == 0)
                {
                    return node.Forward[i];
                }
            }
            return null;
        }

        public bool Remove(T item)
        {
            for (int i = 0; i <= this.level; i++)
            {
                this.update[i] = this.head;
            }

            SkipNode<T> node = this.head;
            int result = 1;
            for (int i = this.level; i >= 0; i--)
            {
                while (node.Forward[i] != null)
                {
                    if (result > 0 || node.Forward[i + 1] != node.Forward[i])
                    {
                        result = this.comparer(node.Forward[i].Item, item);
                    }
                    if (result <= 0)
                    {
                        break;
                    }
                    node = node.Forward[i];
                }
                this.update[i] = node;
            }

            // A nonzero final comparison means no node matched, and nothing has been relinked.
            if (result != 0)
            {
                return false;
            }
            // The level-0 successor of the predecessor is the matching node.
            node = node.Forward[0];
            /* Adjust the level list if necessary. */
            if (node.Level > 0 && node.Level == this.level && this.update[node.Level] == this.head && node.Forward[node.Level] == null)
            {
                this.level--;
            }
            for (int i = 0; i <= node.Level; i += 1)
            {
                this.update[i].Forward[i] = node.Forward[i];
            }

            if (node.Forward[0] != null)
            {
                node.Forward[0].Backward = node.Backward;
            }
            else
            {
                this.head.Backward = node.Backward;
            }
            node = null;
            count--;
            return true;
        }

        public void RemoveNode(SkipNode<T> node)
        {
            // RemoveNode finds predecessors without the comparer. Slots above the node's level are
            // cleared, then filled with the first taller node reached by walking forward from the
            // node along its highest level.
            for (int i = node.Level + 1; i <= this.level; i += 1)
            {
                this.update[i] = null;
            }

            SkipNode<T> current = node;
            int currentLevel = node.Level;
            while (current.Forward[current.Level] != null && current.Level < this.level)
            {
                current = current.Forward[current.Level];
                while (current.Level > currentLevel)
                {
                    currentLevel++;
                    this.update[currentLevel] = current;
                }
            }

            // At the node's own levels the target is the node itself.
            for (int i = 0; i <= node.Level; i += 1)
            {
                this.update[i] = node;
            }

            current = this.head;
            // Descending from the head, each level advances until its next link is the recorded
            // target (or null when no target was found), so update[i] ends as that target's
            // predecessor.
            for (int i = this.level; i >= 0; i--)
            {
                while (current.Forward[i] != null && current.Forward[i] != this.update[i])
                {
                    current = current.Forward[i];
                }
                this.update[i] = current;
            }

            /* Adjust the level list if necessary. */
            if (node.Level > 0 && node.Level == this.level && this.update[node.Level] == this.head && node.Forward[node.Level] == null)
            {
                this.level--;
            }
            for (int i = 0; i <= node.Level; i += 1)
            {
                this.update[i].Forward[i] = node.Forward[i];
            }
            if (node.Forward[0] != null)
            {
                node.Forward[0].Backward = node.Backward;
            }
            else
            {
                this.head.Backward = node.Backward;
            }
            node = null;
            count--;
        }

        public T PopFirst() // Returns the peek and removes it.
        {
            if (count == 0)
            {
                return default(T);
            }
            SkipNode<T> node = this.head.Forward[0];
            T item = node.Item;
            int nodeLevel = node.Level;
            // The front node's predecessor is the head at every level it occupies, so the same
            // height check as in Remove compares against head.Forward.
            if (nodeLevel > 0 && nodeLevel == this.level && this.head.Forward[nodeLevel] == node && node.Forward[nodeLevel] == null)
            {
                this.level--;
            }
            for (int i = 0; i <= nodeLevel; i += 1)
            {
                this.head.Forward[i] = node.Forward[i];
            }

            if (node.Forward[0] != null)
            {
                // The new front node's Backward becomes the head, which Previous treats as the
                // start of the list.
                node.Forward[0].Backward = this.head;
            }
            else
            {
                this.head.Backward = this.head;
            }
            node = null;
            this.count--;
            return item;
        }
    }
}
