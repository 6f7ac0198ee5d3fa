/*
 * Holds a shape's name, material name, and the strain, stress and coordinate at its top and
 * bottom.
 */
namespace MC
{
    public class ShapeOutput
    {
        public string shapeName;
        public string materialName;
        public double topStrain;
        public double topStress;
        public double botStrain;
        public double botStress;
        public double topCoord;
        public double botCoord;
    }
}
