/*
 * Builds an MCInput by hand, runs Analyze.Run on it and prints each step of the result as
 * curvature and moment. The shape and the bars refer to their materials only by name, so those
 * names must match the names in the material lists.
 */
using System;
using System.Collections.Generic;
using MC;

namespace MCExample
{
    /// <summary>
    /// Moment-curvature of a 12 x 24 reinforced concrete rectangle (kip, inch) with three bars at
    /// the top and three at the bottom, under no axial load.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            MCInput input = new MCInput();
            input.UnconfinedConcreteList.Add(new unConfinedConcrete { name = "Concrete", fc = 4.0, ft = 0.4, esp = 0.005 });
            input.MildSteelList.Add(new MildSteel { name = "A615", fy = 60.0, fu = 90.0, esy = 0.00207, eh = 0.0115, esu = 0.09 });

            ShapeInput shape = new ShapeInput();
            shape.shapeName = "Column";
            shape.isMain = true;
            shape.materialName = "Concrete";
            shape.vertices = new List<TPoint> { new TPoint(0, 0), new TPoint(12, 0), new TPoint(12, 24), new TPoint(0, 24) };
            input.shapes.Add(shape);

            // Two rows of bars, at y 2.5 and 21.5, each with three x positions, give six bars.
            // Each name uses the bar count before the bar is added, so the names run B0 to B5.
            foreach (double y in new[] { 2.5, 21.5 })
            {
                foreach (double x in new[] { 2.5, 6.0, 9.5 })
                {
                    input.bars.Add(new BarInput { barName = "B" + input.bars.Count, barArea = 0.79, x = x, y = y, materialName = "A615" });
                }
            }

            // Each printed row uses its index in secOutput as the step number, in the order that
            // Analyze.Run returns the steps.
            MCOutput output = Analyze.Run(input);
            Console.WriteLine("Step  Curvature (1/in)  Moment (kip-in)");
            for (int i = 0; i < output.secOutput.Count; i++)
            {
                SectionOutput step = output.secOutput[i];
                Console.WriteLine("{0,4}  {1,16:E4}  {2,15:F1}", i, step.curvature, step.moment);
            }
        }
    }
}
