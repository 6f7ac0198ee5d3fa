/*
 * Wraps a polygon outline with a material, caching its extents, area and centroid from the polygon
 * and its strain limits from the material when the section is built. Every property has a private
 * setter, so in this code the values change only by building a new Section, which is how Rotate
 * works: it transforms the outline and runs the constructor again. Clip passes the outline to the
 * polygon's clipping routine. NARange chooses the Bound to return by comparing the given top
 * strain with EMPTY_DOUBLE, MAX_STRAIN and this section's limits, and by whether this section's
 * top matches the given top. ExceedStrainLimit works out the strains at this section's top and
 * bottom and checks them against those limits.
 */
using System;
using System.Collections.Generic;

namespace MC
{
    public partial class Section
    {
        private Material _mat;
        private UPolygon _pg;
        /// <summary>
        /// Extents in the outline's coordinates, each read once from the polygon in the constructor
        /// and not recomputed while the section lives.
        /// </summary>
        private Double _topCoord;
        private Double _botCoord;
        private Double _leftCoord;
        private Double _rightCoord;
        private Double _cgx;
        private Double _cgy;
        private Double _area;
        private Boolean _isMain;
        private Boolean _isVoid;
        /// <summary>
        /// Strain limits copied from the material's top and bot values; NARange and
        /// ExceedStrainLimit compare against them.
        /// </summary>
        private Double _maxStrain;
        private Double _minStrain;
        private String _ID;
        /// <summary>
        /// Holds the list reference as passed in, with no copy, so the caller and this section
        /// share one list.
        /// </summary>
        private List<String> _enclosedSecID;

     /// <summary>
     /// The parameters share the field names, so each assignment needs the this. prefix; _pg and
     /// _mat are dereferenced here, so a null outline or material throws.
     /// </summary>
     public Section(String _ID, Material _mat, UPolygon _pg, Boolean _isMain, Boolean _isVoid, 
         List<String> _enclosedSecID)
     {
         this._ID = _ID;
         this._mat = _mat;
         this._pg = _pg;
         // Each extent comes from its own polygon query; the constructor makes all of them before
         // returning.
         this._topCoord = _pg.mGetTopmostAndRange();
         this._botCoord = _pg.mGetBottommostAndRange();
         this._leftCoord = _pg.mGetLeftmostAndRange();
         this._rightCoord = _pg.mGetRightmostAndRange();
         this._isMain = _isMain;
         this._isVoid = _isVoid;
         this._maxStrain = _mat.top;
         this._minStrain = _mat.bot;
         this._enclosedSecID = _enclosedSecID;
         // Area and centroid are fixed here along with the extents, so they always describe the
         // polygon given to the constructor.
         this._area = _pg.Area;
         this._cgx = _pg.mGetCGXAndRange();
         this._cgy = _pg.mGetCGYAndRange();
     }
     
     /// <summary>
     /// The properties below only expose the cached fields, since their setters are private.
     /// </summary>
     public Material SectionMaterial
     {
         get
         {
             return this._mat;
         }
         private set
         {
             this._mat = value;
         }
     }
 
     public UPolygon Outline
     {
         get
         {
             return this._pg;
         }
         private set
         {
             this._pg = value;
         }
     }

     public Double topCoord
     {
         get
         {
             return this._topCoord;
         }
         private set
         {
             this._topCoord = value;
         }
     }

     public Double botCoord
     {
         get
         {
             return this._botCoord;
         }
         private set
         {
             this._botCoord = value;
         }
     }

     public Double leftCoord
     {
         get
         {
             return this._leftCoord;
         }
         private set
         {
             this._leftCoord = value;
         }
     }

     public Double rightCoord
     {
         get
         {
             return this._rightCoord;
         }
         private set
         {
             this._rightCoord = value;
         }
     }

     public Double CentroidX
     {
         get
         {
             return this._cgx;
         }
         private set
         {
             this._cgx = value;
         }
     }

     public Double CentroidY
     {
         get
         {
             return this._cgy;
         }
         private set
         {
             this._cgy = value;
         }
     }

     public Double area
     {
         get
         {
             return this._area;
         }
         private set
         {
             this._area = value;
         }
     }

     public Boolean isMain
     {
         get
         {
             return this._isMain;
         }
         private set
         {
             this._isMain = value;
         }
     }

     public Boolean isVoid
     {
         get
         {
             return this._isVoid;
         }
         private set
         {
             this._isVoid = value;
         }
     }

     public Double maxStrain
     {
         get
         {
             return this._maxStrain;
         }
         private set
         {
             this._maxStrain = value;
         }
     }

     public Double minStrain
     {
         get
         {
             return this._minStrain;
         }
         private set
         {
             this._minStrain = value;
         }
     }

     public String ID
     {
         get
         {
             return this._ID;
         }
         private set
         {
             this._ID = value;
         }
     }

     /// <summary>
     /// Returns the stored list itself, so a caller that adds to it changes this section's list and
     /// the lists of any rotated copies.
     /// </summary>
     public List<String> enclosedSecID
     {
         get
         {
             return this._enclosedSecID;
         }
         private set
         {
             this._enclosedSecID = value;
         }
     }

     public Strip Clip(Section clipper)
     {
         // Clips this outline against the other section's outline; the other section's material
         // and flags play no part.
         return this.Outline.mClip(clipper.Outline);
     }
    
        /// <summary>
        /// Get the neutral axis range and remove the range outside the limit
        /// </summary>
     public Bound NARange(Double topStrain, Double top)
     {
         // EMPTY_DOUBLE marks a missing top strain; the section then spans its own top to bottom,
         // with flags set from whether those coordinates are present.
         if (topStrain == EMPTY_DOUBLE)
         {
             Bound fakeNard = new Bound(topCoord != EMPTY_DOUBLE, topCoord, botCoord != EMPTY_DOUBLE, botCoord, topCoord != EMPTY_DOUBLE);
             return fakeNard;
         }
         // Exact double equality, so this branch runs only when the caller passes the same top
         // value this section stored.
         if (this.topCoord == top)
         {
             // Top strain above MAX_STRAIN: the result then depends on whether maxStrain can take
             // that strain.
             if (topStrain > MAX_STRAIN)
             {
                 if (maxStrain >= topStrain)
                 {
                     // The solved strain is used only to set the final flag; the range itself is
                     // the section's own bottom and top.
                     Bound nard = new Bound(botCoord != EMPTY_DOUBLE, botCoord, topCoord != EMPTY_DOUBLE, topCoord,
                         Bound.mSolveStrain(topStrain, top, topCoord, botCoord, MAX_STRAIN) != EMPTY_DOUBLE);
                     return nard;
                 }
                 else
                 {
                     Bound nard = new Bound(maxStrain != EMPTY_DOUBLE, maxStrain, minStrain != EMPTY_DOUBLE, minStrain,
                        minStrain != EMPTY_DOUBLE);
                     return nard;
                 }
             }
             else
             {
                 // Three cases, split by how minStrain compares with topStrain: below, equal to,
                 // or above it.
                 if (minStrain < topStrain)
                 {
                     // mSolveStrain is called three times with the same arguments, once for the
                     // presence flag, once for the value and once for the final flag.
                     Bound nard = new Bound(Bound.mSolveStrain(topStrain, top, minStrain, topCoord, MAX_STRAIN) != EMPTY_DOUBLE, Bound.mSolveStrain(topStrain, top,
                         minStrain, topCoord, MAX_STRAIN), botCoord != EMPTY_DOUBLE, botCoord,
                     Bound.mSolveStrain(topStrain, top, minStrain, topCoord, MAX_STRAIN) != EMPTY_DOUBLE);
                     return nard;
                 }
                 else if (minStrain == topStrain)
                 {
                     Bound nard = new Bound(maxStrain != EMPTY_DOUBLE, maxStrain, minStrain != EMPTY_DOUBLE, minStrain,
                         minStrain != EMPTY_DOUBLE);
                     return nard;
                 }
                 else
                 {
                     Bound nard = new Bound(maxStrain != EMPTY_DOUBLE, maxStrain, botCoord != EMPTY_DOUBLE, botCoord,
                        topCoord != EMPTY_DOUBLE);
                     return nard;
                 }
             }
         }
         else
         {
             // When this section's top differs from the given top, the same split on MAX_STRAIN is
             // made, but against minStrain.
             if (topStrain > MAX_STRAIN)
             {
                 if (this.minStrain >= topStrain)
                 {
                     Bound nard = new Bound(botCoord != EMPTY_DOUBLE, botCoord, topCoord != EMPTY_DOUBLE,
                         Bound.mSolveStrain(topStrain, top, topCoord, botCoord, MAX_STRAIN),
                         Bound.mSolveStrain(topStrain, top, topCoord, botCoord, MAX_STRAIN) != EMPTY_DOUBLE);
                     return nard;
                 }
                 else
                 {
                     // An inner shape does not narrow the neutral-axis range while the top is in compression.
                     Bound nard = new Bound(false, botCoord, false, topCoord, true);
                     return nard;
                 }
             }
             else
             {
                 // Same three cases as above, now giving ranges made from the bottom coordinate
                 // and maxStrain.
                 if (this.minStrain < topStrain)
                 {
                     Bound nard = new Bound(botCoord != EMPTY_DOUBLE, Bound.mSolveStrain(topStrain, top,
                         minStrain, botCoord, topStrain), maxStrain != EMPTY_DOUBLE, maxStrain,
                         Bound.mSolveStrain(topStrain, top, minStrain, maxStrain, MAX_STRAIN) != EMPTY_DOUBLE);
                     return nard;
                 }
                 else if (this.minStrain == topStrain)
                 {
                     Bound nard = new Bound(botCoord != EMPTY_DOUBLE, botCoord, topCoord != EMPTY_DOUBLE,
                         topCoord, topCoord != EMPTY_DOUBLE);
                     return nard;
                 }
                 else
                 {
                     Bound nard = new Bound(botCoord != EMPTY_DOUBLE, botCoord, maxStrain != EMPTY_DOUBLE,
                         maxStrain, maxStrain != EMPTY_DOUBLE);
                     return nard;
                 }
             }
         }
     }

     /// <summary>
     /// Returns a new Section and leaves this one unchanged; the constructor recomputes extents,
     /// area and centroid from the transformed polygon, while the material and enclosed-ID list are
     /// shared.
     /// </summary>
     public Section Rotate(TPoint basePoint, Double theta)
     {
         UPolygon newPg = Outline.mTransform(basePoint, theta);
         Section sec = new Section(ID, SectionMaterial, newPg, isMain, isVoid, enclosedSecID);
         return sec;
     }

     /// <summary>
     /// Works out the strain at this section's top and bottom from the neutral axis, MIN_STRAIN and
     /// the given top and top strain; for example, with maxStrain 0.0035, a worked-out top strain
     /// of 0.004 returns true in either mode.
     /// </summary>
     public Boolean ExceedStrainLimit(Double naAxis, Double topStrain, Double top, Boolean traditional)
     {
         Double corTopStrain = Bound.mSolveStrain(naAxis, MIN_STRAIN, top, topStrain, this.topCoord);
         Double corBotStrain = Bound.mSolveStrain(naAxis, MIN_STRAIN , top, topStrain, this.botCoord);

         // Traditional mode checks only the top strain against maxStrain, so a bottom below
         // minStrain is not flagged.
         if (traditional)
         {
             if (corTopStrain > maxStrain)
             {
                 return true;
             }
         }
         else
         {
             // Otherwise a top above maxStrain or a bottom below minStrain is each enough to
             // report an exceedance.
             if ((corTopStrain > maxStrain) || (corBotStrain < minStrain))
             {
                 return true;
             }
         }
         return false;
     }
    }
}
