/*
 * Plain data classes describe what a map shows: a layer keeps its shapes in a GUID-keyed
 * dictionary, and since a layer is itself an MBaseObject, layers can hold other layers. The shapes
 * only carry fields; MDynamic is the one kind that draws itself onto a Graphics.
 */
using System.Drawing;
using System.Collections.Generic;


namespace GarraTix.MapInterfaces {
    public abstract class MLayer : MBaseObject {
        public string Caption { get; set; }
        public Dictionary<System.Guid, MBaseObject> Objects { get; set; }
    }



    public abstract class MBaseObject {
        /// <summary>
        /// Each new instance gets a fresh GUID, so it can serve as the object's key in a layer's
        /// Objects.
        /// </summary>
        public System.Guid ID = System.Guid.NewGuid();
        public int ZIndex;
        public object Tag;

        // visibling, interaction

        public int VisibleFromZoom;
        /// <summary>
        /// If unset, the zoom range runs from 0 to 30.
        /// </summary>
        public int VisibleToZoom = 30;
        public bool IsVisible;

        public bool IsHoverable;
        public bool IsClickable;
    }



    public class MLine : MBaseObject {
        public List<Coordinates> Points;
        public CoordinatesType PositionType;

        public Pen LineColor;
        public double LineWidth;
    }



    public class MCircle : MBaseObject {
        public Coordinates Position;
        public CoordinatesType PositionType;
        public double Radius;
    }



    /// <summary>
    /// A polygon reuses the line's Points as its outline, and Holes holds further point rings.
    /// </summary>
    public class MPolygon : MLine {
        public Brush Fill;
        public List<List<Coordinates>> Holes;
    }



    public class MText : MBaseObject {
        public Coordinates Position;
        public CoordinatesType PositionType;

        public Font Font;
        public double Angle;
        public Color Color;
        public string Text;

        public HAlignment Alignment;
    }



    public class MImage : MBaseObject {
        public Coordinates Position;
        public CoordinatesType PositionType;
        public Image Image;
    }



    public abstract class MDynamic : MBaseObject {
        public abstract void Draw(Graphics g);
    }
}
