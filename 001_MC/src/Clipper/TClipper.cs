/*
 * Orders and advances edge nodes of this partial clipper class; a masked bit in each node's Flags
 * chooses whether its neighbour is Next or Prev. CompareEdgePosition ranks one edge against
 * another. It tries a position test first, then dx, slope and orientation checks, with every
 * tolerance and result value read from the binary table. NextRises finds the direction of the next
 * real change in position. PositionCursor moves a skip-list cursor along its chain up to a bound
 * y, or removes the cursor's node from the list.
 */
namespace Clipper
{
    public partial class TClipper : TClipperBase
    {
        /// <summary>
        /// Each branch returns as soon as edge and other can be told apart, so the order of the
        /// tests decides which rule wins.
        /// </summary>
        int CompareEdgePosition(Support.EdgeNode edge, Support.EdgeNode other)
        {
            Support.EdgeNode top;
            // The masked flag bit picks the neighbour in edge's own walking direction, and top is
            // that neighbour.
            var flagSet = Support.BinaryTableReader.ReadInt32(6360) & (int)edge.Flags;
            if (flagSet != 0)
                top = edge.Next;
            else
                top = edge.Prev;
            // Comparing an edge with itself returns before any position is read.
            if ((object)edge == (object)other)
                return Support.BinaryTableReader.ReadInt32(6364);
            // Edge starts below other by more than the tolerance, and its top does not pass above
            // other beyond the tolerance, so the whole edge sits on one side.
            if (Support.LongConversions.ToDouble(edge.Position) < Support.LongConversions.ToDouble(other.Position) - Support.BinaryTableReader.ReadDouble(6368))
            {
                if (Support.LongConversions.ToDouble(top.Position) < Support.LongConversions.ToDouble(other.Position) + Support.BinaryTableReader.ReadDouble(6376))
                    return Support.BinaryTableReader.ReadInt32(6384);
            }
            // Mirror of the test above, for an edge lying above other.
            if (Support.LongConversions.ToDouble(edge.Position) > Support.LongConversions.ToDouble(other.Position) + Support.BinaryTableReader.ReadDouble(6388))
            {
                if (Support.LongConversions.ToDouble(top.Position) > Support.LongConversions.ToDouble(other.Position) - Support.BinaryTableReader.ReadDouble(6396))
                    return Support.BinaryTableReader.ReadInt32(6404);
            }
            Support.EdgeNode neighbour;
            double edgeDx, otherDx;
            // Equal start points cannot be ranked by position, so the edges' dx values decide.
            if (TClipperBase.PointsEqual(edge.Position, other.Position))
            {
                edgeDx = EdgeDx(edge);
                otherDx = EdgeDx(other);
                // When other's dx equals the table value, dx gives no order, and the position of
                // other's neighbour against edge's position decides instead.
                if (otherDx == Support.BinaryTableReader.ReadDouble(6408))
                {
                    if ((Support.BinaryTableReader.ReadInt32(6416) & (int)other.Flags) != 0)
                        neighbour = other.Next;
                    else
                        neighbour = other.Prev;
                    if (Support.LongConversions.ToDouble(neighbour.Position) < Support.LongConversions.ToDouble(edge.Position))
                        return Support.BinaryTableReader.ReadInt32(6420);
                    else
                        return Support.BinaryTableReader.ReadInt32(6424);
                }
                else if (edgeDx < otherDx - Support.BinaryTableReader.ReadDouble(6428))
                    return Support.BinaryTableReader.ReadInt32(6436);
                else if (edgeDx > otherDx + Support.BinaryTableReader.ReadDouble(6440))
                    return Support.BinaryTableReader.ReadInt32(6448);
                else return CompareCollinear(edge, other);
            }
            else
            {
                double dx = EdgeDx(edge);
                // In this branch other is reassigned to edge's own neighbour, so the test below
                // compares edge with that neighbour and not with the caller's other.
                if (edge.Slope == Support.BinaryTableReader.ReadDouble(6452))
                {
                    if ((Support.BinaryTableReader.ReadInt32(6460) & (int)edge.Flags) != 0)
                        other = edge.Next;
                    else
                        other = edge.Prev;
                    if (Support.LongConversions.ToDouble(other.Position) > Support.LongConversions.ToDouble(edge.Position))
                        return Support.BinaryTableReader.ReadInt32(6464);
                    else
                        return Support.BinaryTableReader.ReadInt32(6468);
                }
                // projected adds the difference to other's position, scaled by edge.Slope, to
                // edge's position; for example, positions 10 and 14 with slope 0.5 give 10 + 4 *
                // 0.5 = 12.
                double projected = Support.LongConversions.ToDouble(edge.Position) + (Support.LongCasts.ToDouble(other.Position) - 
                  Support.LongCasts.ToDouble(edge.Position)) * edge.Slope;
                if (projected < Support.LongConversions.ToDouble(other.Position) - Support.BinaryTableReader.ReadDouble(6472))
                    return Support.BinaryTableReader.ReadInt32(6480);
                else if (projected > Support.LongConversions.ToDouble(other.Position) + Support.BinaryTableReader.ReadDouble(6484))
                    return Support.BinaryTableReader.ReadInt32(6492);

                // The orientation walk below runs only when projected lies within tolerance of
                // other's position.
                if ((Support.BinaryTableReader.ReadInt32(6496) & (int)other.Flags) != 0)
                    neighbour = other.Next;
                else
                    neighbour = other.Prev;
                var start = neighbour;
                // While the orientation is near zero, neighbour advances in other's flag direction, and
                // the loop stops once it returns to start. If every point stays collinear, the
                // final fallback result is returned.
                do
                {
                    double cross = Orientation(edge.Position, other.Position, neighbour.Position);
                    if (Support.Widget.Abs(cross) < Support.BinaryTableReader.ReadDouble(6500))
                    {
                        if ((Support.BinaryTableReader.ReadInt32(6508) & (int)other.Flags) != 0)
                            neighbour = neighbour.Next;
                        else
                            neighbour = neighbour.Prev;
                    }
                    else
                    {
                        if (cross > Support.BinaryTableReader.ReadDouble(6512))
                            return Support.BinaryTableReader.ReadInt32(6520);
                        else return Support.BinaryTableReader.ReadInt32(6524);
                    }
                }
                while ((object)neighbour != (object)start);
                // Reached only after the walk comes back to start with every orientation within
                // tolerance.
                return Support.BinaryTableReader.ReadInt32(6528);
            }
        }

        bool NextRises(Support.EdgeNode node)
        {
            var e = node.Next;
            // Skips nodes whose next node has the same position, so the result reflects the first
            // actual change; for example, positions 5, 5, 7 reach the first return branch.
            while (Support.LongCasts.ToDouble(e.Next.Position) == Support.LongCasts.ToDouble(e.Position))
                e = e.Next;
            if (Support.LongCasts.ToDouble(e.Next.Position) > Support.LongCasts.ToDouble(e.Position))
                return Support.BinaryTableReader.ReadInt32(6532) != 0;
            else return Support.BinaryTableReader.ReadInt32(6536) != 0;
        }

        /// <summary>
        /// y bounds the walk: the cursor advances only through neighbours that are not below y by
        /// more than the tolerance.
        /// </summary>
        void PositionCursor(Support.SkipList<Support.EdgeNode> list, Support.EdgeCursor<Support.EdgeNode> cursor, double y)
        {
            var e = cursor.Current;
            do
            {
                Support.EdgeNode neighbour;
                var flagSet = Support.BinaryTableReader.ReadInt32(6540) & (int)e.Flags;
                if (flagSet != 0)
                    neighbour = e.Next;
                else
                    neighbour = e.Prev;
                if (Support.LongCasts.ToDouble(neighbour.Position) < y - Support.BinaryTableReader.ReadDouble(6544)) break;
                e = neighbour;
            }
            while ((Support.BinaryTableReader.ReadInt32(6552) & (int)e.Flags) == 0);
            // If e has the bit masked here, the cursor's node is removed from the list; otherwise
            // the cursor moves onto e, the last node reached within the bound.
            var endFlag = Support.BinaryTableReader.ReadInt32(6556) & (int)e.Flags;
            if (endFlag != 0)
            {
                // Removal goes through the cursor itself, so cursor.Current is not reassigned on
                // this path.
                list.RemoveNode(cursor);
            }
            else
            {
                cursor.Current = e;
            }
        }
    }
}
