namespace EvvaVia{public enum DataEnum{ShapeStrainTop=0, ShapeStressTop, ShapeStrainBottom, ShapeStressBottom, BarStrain, BarStress, None}}
